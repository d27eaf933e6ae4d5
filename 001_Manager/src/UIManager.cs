using System;
using System.Collections.Generic;

/// <summary>
/// The window manager: opens and closes the windows by WindowID and hands messages to the open
/// ones.
/// </summary>
public class UIManager
{
    private static UIManager instance;

    private Dictionary<WindowID, UIWndBase> openWindows = new Dictionary<WindowID, UIWndBase>();

    public static UIManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UIManager();
            }
            return instance;
        }
    }

    /// <summary>The window shown last; null while none is open.</summary>
    public UIWndBase CurShowWnd { get; private set; }

    /// <summary>
    /// Hands the message to the window when it is open; a closed window gets nothing.
    /// </summary>
    public void SendMsg(WindowID id, WindowMsgID msgId, object param = null)
    {
        UIWndBase wnd;
        if (openWindows.TryGetValue(id, out wnd))
        {
            wnd.OnMsg(msgId, param);
        }
    }

    public void ShowWindow(WindowID id, bool param = false)
    {
        throw new NotImplementedException("area B");
    }

    public void CloseWindow(WindowID id)
    {
        throw new NotImplementedException("area B");
    }

    public void ShowMessageBox(string content, MessageBoxType type, MsgBoxCallBack callBack)
    {
        throw new NotImplementedException("area B");
    }
}
