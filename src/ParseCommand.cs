/// <summary>
/// Shape of a received-message handler such as RechargeMgr.OnRecvOrderState, returning a bool.
/// </summary>
public delegate bool ParseCommand(Message msg);
