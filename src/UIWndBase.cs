using UnityEngine;

/// <summary>
/// The base of the windows UIManager opens by WindowID: InitUIData fills a window once when it
/// opens, Show and DisShow show and hide it, OnMsg takes the messages sent to it.
/// </summary>
public class UIWndBase : MonoBehaviour
{
    public void Close()
    {
        UIManager.Instance.CloseWindow(wndID);
    }

    public virtual void DisShow()
    {
        gameObject.SetActive(false);
    }

    public virtual void InitUIData()
    {
    }

    public virtual void OnMsg(WindowMsgID msgId, object param)
    {
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public WindowID wndID;
}
