using System;
using UnityEngine;

public class ItemZhenXing : MonoBehaviour
{
    public void SetData(uint zhenxingId, int quality, ItemZhenXingShowType showType)
    {
        throw new NotImplementedException("area D");
    }
}
