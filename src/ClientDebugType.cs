/// <summary>
/// Debug switch keys; ClientDebug.GetDebugCfg returns false for every one.
/// </summary>
public enum ClientDebugType
{
    testMode,
}
