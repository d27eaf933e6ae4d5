using System;
using UnityEngine;

public class PriceSize : MonoBehaviour
{
    public float GetSize()
    {
        throw new NotImplementedException("area D");
    }

    public void SetData(int index, uint num)
    {
        throw new NotImplementedException("area D");
    }
}
