using System.Collections.Generic;
using FENVILIA.Manager;

/// <summary>Messages waiting to be sent again once the link is back (SendQueueMsg).</summary>
public class SendMessageCache
{
    private readonly Queue<Message> mQueue = new Queue<Message>();

    public void PushNoSendedMsg(Message msg)
    {
        mQueue.Enqueue(msg);
    }

    /// <summary>Sends the waiting messages in order; one that fails again is kept by the processor.</summary>
    public void SendQueueMsg()
    {
        NetProcessor processor = NetworkManager.Instance.processor;
        while (processor != null && mQueue.Count > 0)
        {
            processor.Send(mQueue.Dequeue());
        }
    }
}
