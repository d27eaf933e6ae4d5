using System;

public class SendMessageCache
{
    public void PushNoSendedMsg(Message msg)
    {
        throw new NotImplementedException("area C");
    }

    public void SendQueueMsg()
    {
        throw new NotImplementedException("area C");
    }
}
