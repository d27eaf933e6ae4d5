using System;
using ProtoCmd;

public class NetProcessor
{
    public NetProcessor(Action onConnSucc, Action onConnFail)
    {
    }

    public void ConnectPlatformServer(string ip, int port)
    {
        throw new NotImplementedException("area C");
    }

    public void HandleMsg()
    {
        throw new NotImplementedException("area C");
    }

    public void PopNoSendMsg()
    {
        throw new NotImplementedException("area C");
    }

    public void RegParseFun(ParseCommand fun, CmdNumber cmd)
    {
        throw new NotImplementedException("area C");
    }

    public bool Send(Message msg)
    {
        throw new NotImplementedException("area C");
    }

    public NetSocket socket;
}
