using System;

public class NetSocket
{
    public void CheckConnTimeout()
    {
        throw new NotImplementedException("area C");
    }

    public void DestoryThread()
    {
        throw new NotImplementedException("area C");
    }
}
