using System;

public static class ClientDebug
{
    public static bool GetDebugCfg(ClientDebugType type)
    {
        throw new NotImplementedException("area B");
    }
}
