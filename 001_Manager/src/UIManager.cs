using System;

public class UIManager
{
    public void CloseWindow(WindowID id)
    {
        throw new NotImplementedException("area B");
    }

    public UIWndBase CurShowWnd { get; set; }

    public static UIManager Instance { get; set; }

    public void SendMsg(WindowID id, WindowMsgID msgId, object param = null)
    {
        throw new NotImplementedException("area D");
    }

    public void ShowMessageBox(string content, MessageBoxType type, MsgBoxCallBack callBack)
    {
        throw new NotImplementedException("area D");
    }

    public void ShowWindow(WindowID id, bool param = false)
    {
        throw new NotImplementedException("area B");
    }
}
