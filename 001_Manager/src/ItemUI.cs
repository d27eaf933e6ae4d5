using System;
using UnityEngine;

public class ItemUI : MonoBehaviour
{
    public ItemInfo GetInfo()
    {
        throw new NotImplementedException("area G");
    }

    public uint mID;

    public ItemInfo mInfo;

    public Action<object> OnClickCallBack;

    public virtual void OnValueChanged()
    {
        throw new NotImplementedException("area D");
    }

    public void SetCount(int num, int min = 0)
    {
        throw new NotImplementedException("area D");
    }

    public void SetData(ItemInfo info)
    {
        throw new NotImplementedException("area D");
    }

    public void SetData(uint id)
    {
        throw new NotImplementedException("area D");
    }

    public void SetDefaultValue()
    {
        throw new NotImplementedException("area G");
    }

    public void SetDefaultValue2()
    {
        throw new NotImplementedException("area J");
    }

    public void SetIcon(string iconName)
    {
        throw new NotImplementedException("area J");
    }

    public void SetProfe(ProfeType type)
    {
        throw new NotImplementedException("area E");
    }

    public void ShowHighligth(bool show)
    {
        throw new NotImplementedException("area D");
    }
}
