/// <summary>
/// The client's debug switches; a release build has them all off.
/// </summary>
public static class ClientDebug
{
    public static bool GetDebugCfg(ClientDebugType type)
    {
        return false;
    }
}
