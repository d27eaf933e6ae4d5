public enum ClientDebugType
{
    testMode,
}
