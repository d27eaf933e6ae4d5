using System;
using System.Collections.Generic;
using FENVILIA.Manager;
using ProtoCmd;
using UnityEngine;

/// <summary>
/// Sends messages over its NetSocket and hands received ones, on the game's thread, to the
/// handlers registered for their command.
/// </summary>
public class NetProcessor
{
    public NetSocket socket;

    private readonly Dictionary<CmdNumber, ParseCommand> mParseFuns = new Dictionary<CmdNumber, ParseCommand>();

    /// <summary>Messages whose send failed, until PopNoSendMsg hands them to the send cache.</summary>
    private readonly List<Message> mNoSendMsgs = new List<Message>();

    public NetProcessor(Action onConnSucc, Action onConnFail)
    {
        // A link the server closed marks the game offline (NetworkManager.Update acts on it).
        socket = new NetSocket(onConnSucc, onConnFail, () => NetworkManager.Instance.SetOffline(OfflineType.DisConenctByServer));
    }

    public void ConnectPlatformServer(string ip, int port)
    {
        Debug.Log("NetProcessor connecting to " + ip + ":" + port);
        socket.Connect(ip, port);
    }

    /// <summary>Tells NetworkManager of each received message (OnRecvAnyMsg), then runs its handlers.</summary>
    public void HandleMsg()
    {
        foreach (Message msg in socket.PopRecvMsgs())
        {
            NetworkManager.Instance.OnRecvAnyMsg(msg.msgkey);
            ParseCommand fun;
            if (mParseFuns.TryGetValue(msg.msgkey, out fun))
            {
                fun(msg);
            }
            else
            {
                Debug.LogWarning("No handler for " + msg.msgkey);
            }
        }
    }

    /// <summary>Moves the messages whose send failed into NetworkManager's send cache.</summary>
    public void PopNoSendMsg()
    {
        foreach (Message msg in mNoSendMsgs)
        {
            NetworkManager.Instance.SendMsgCache.PushNoSendedMsg(msg);
        }
        mNoSendMsgs.Clear();
    }

    /// <summary>Adds a handler for cmd; several handlers of one command all run, in order.</summary>
    public void RegParseFun(ParseCommand fun, CmdNumber cmd)
    {
        ParseCommand old;
        mParseFuns.TryGetValue(cmd, out old);
        mParseFuns[cmd] = old + fun;
    }

    /// <summary>
    /// False when the socket cannot send; the message is kept for PopNoSendMsg and the link is
    /// marked offline with OfflineType.SendMsgFail.
    /// </summary>
    public bool Send(Message msg)
    {
        if (socket.Send(msg))
        {
            return true;
        }
        mNoSendMsgs.Add(msg);
        NetworkManager.Instance.SetOffline(OfflineType.SendMsgFail);
        return false;
    }
}
