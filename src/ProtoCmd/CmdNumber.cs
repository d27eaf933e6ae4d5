namespace ProtoCmd
{
    /// <summary>
    /// The message ids carried in each frame between the game and its server.
    /// </summary>
    public enum CmdNumber
    {
        ClientCmdNone = 0,
        RequestPingCmd = 1,
        RespondPingCmd = 2,
        RespondLoginCmd = 3,
        RespondRechargeOrderCmd = 4,
        RequestExchangeActiveCodeCmd = 5,
        RespondExchangeActiveCodeCmd = 6,
        RequestRechargeOrderCmd = 7,
    }
}
