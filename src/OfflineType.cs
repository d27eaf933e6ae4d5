/// <summary>
/// Offline kinds numbered 0 to 2 by declaration order, None being 0.
/// </summary>
public enum OfflineType
{
    None,
    DisConenctByServer,
    SendMsgFail,
}
