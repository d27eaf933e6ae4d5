using System;
using UnityEngine;

public class CopyCatItemUI : MonoBehaviour
{
    public void SetData(BarType type)
    {
        throw new NotImplementedException("area F");
    }
}
