/// <summary>
/// The message box button chosen, handed to a MsgBoxCallBack.
/// </summary>
public enum MessageBoxEvent
{
    OK,
    Cancel,
}
