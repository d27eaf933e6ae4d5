/// <summary>
/// Handler that a message box calls with the button event chosen.
/// </summary>
public delegate void MsgBoxCallBack(MessageBoxEvent evt);
