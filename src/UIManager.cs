using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The window manager: opens and closes the windows by WindowID and hands messages to the open
/// ones. A window's view is the UI table row's Path; one the game does not contain opens as a
/// blank placeholder, which a tap closes.
/// </summary>
public class UIManager
{
    private static UIManager instance;

    private Dictionary<WindowID, UIWndBase> openWindows = new Dictionary<WindowID, UIWndBase>();

    // The open windows, the one shown last at the end.
    private List<UIWndBase> shownOrder = new List<UIWndBase>();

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

    /// <summary>
    /// Opens the window (InitUIData when it is not open yet), shows it and makes it the current
    /// one. With hideCurrent set it takes the place of the current window, which is hidden and shows
    /// again when this one closes.
    /// </summary>
    public void ShowWindow(WindowID id, bool hideCurrent = false)
    {
        UIWndBase wnd;
        if (!openWindows.TryGetValue(id, out wnd))
        {
            GameObject go = ResourceManager.GetInstance().LoadUI(DicDataManager.GetInstance().dic_UIManager[(int)id].Path);
            go.name = id.ToString();
            wnd = go.GetComponent<UIWndBase>();
            if (wnd == null)
            {
                // A blank placeholder closes when tapped.
                wnd = go.AddComponent<UIWndBase>();
                UIEventListener.Get(go).onClick = delegate { CloseWindow(id); };
            }
            wnd.wndID = id;
            openWindows[id] = wnd;
            wnd.InitUIData();
        }
        if (hideCurrent && CurShowWnd != null && CurShowWnd != wnd)
        {
            CurShowWnd.DisShow();
        }
        shownOrder.Remove(wnd);
        shownOrder.Add(wnd);
        CurShowWnd = wnd;
        wnd.Show();
    }

    /// <summary>
    /// Destroys the window; when it was the current one, the window shown before it becomes
    /// current and shows again.
    /// </summary>
    public void CloseWindow(WindowID id)
    {
        UIWndBase wnd;
        if (!openWindows.TryGetValue(id, out wnd))
        {
            return;
        }
        openWindows.Remove(id);
        shownOrder.Remove(wnd);
        wnd.gameObject.SetActive(false);
        Object.Destroy(wnd.gameObject);
        if (CurShowWnd == wnd)
        {
            CurShowWnd = shownOrder.Count > 0 ? shownOrder[shownOrder.Count - 1] : null;
            if (CurShowWnd != null)
            {
                CurShowWnd.Show();
            }
        }
    }

    /// <summary>
    /// Shows a box with the content and OK and cancel buttons; the button pressed closes it and
    /// answers callBack with OK or Cancel.
    /// </summary>
    public void ShowMessageBox(string content, MessageBoxType type, MsgBoxCallBack callBack)
    {
        GameObject box = ResourceManager.GetInstance().LoadUI("UI/Tips/MessageBox");
        box.name = "MessageBox";
        box.transform.Find("Content").GetComponent<Text>().text = content;
        AnswerOnClick(box, "OK", MessageBoxEvent.OK, callBack);
        AnswerOnClick(box, "Cancel", MessageBoxEvent.Cancel, callBack);
    }

    private static void AnswerOnClick(GameObject box, string button, MessageBoxEvent evt, MsgBoxCallBack callBack)
    {
        box.transform.Find(button).GetComponent<Button>().onClick.AddListener(delegate
        {
            Object.Destroy(box);
            callBack(evt);
        });
    }
}
