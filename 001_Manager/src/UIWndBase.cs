using System;
using UnityEngine;

public class UIWndBase : MonoBehaviour
{
    public void Close()
    {
        throw new NotImplementedException("area B");
    }

    public virtual void DisShow()
    {
        throw new NotImplementedException("area B");
    }

    public virtual void InitUIData()
    {
        throw new NotImplementedException("area B");
    }

    public virtual void OnMsg(WindowMsgID msgId, object param)
    {
        throw new NotImplementedException("area B");
    }

    public virtual void Show()
    {
        throw new NotImplementedException("area B");
    }

    public WindowID wndID;
}
