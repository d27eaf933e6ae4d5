using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// The TCP link to the game server. A receive thread connects and reads frames (NetTools) into a
/// queue; the game's thread reports the connect result and a link the server closed in
/// CheckConnTimeout, and takes the messages with PopRecvMsgs.
/// </summary>
public class NetSocket
{
    private enum SocketState
    {
        None,
        Connecting,
        Connected,
        Failed,
        Broken,
        Closed,
    }

    /// <summary>Seconds of game time a connect may take before it counts as failed.</summary>
    private const float ConnectTimeout = 5f;

    private readonly object mLock = new object();
    private readonly Queue<Message> mRecvQueue = new Queue<Message>();
    private SocketState mState = SocketState.None;
    private SocketState mReportedState = SocketState.None;
    private float mConnectStartTime;
    private TcpClient mClient;
    private NetworkStream mStream;
    private Action mOnConnSucc;
    private Action mOnConnFail;
    private Action mOnBreak;

    public NetSocket(Action onConnSucc, Action onConnFail, Action onBreak)
    {
        mOnConnSucc = onConnSucc;
        mOnConnFail = onConnFail;
        mOnBreak = onBreak;
    }

    /// <summary>Drops any earlier link and starts connecting on a new receive thread.</summary>
    public void Connect(string ip, int port)
    {
        DestoryThread();
        TcpClient client = new TcpClient();
        lock (mLock)
        {
            mClient = client;
            mState = SocketState.Connecting;
            mReportedState = SocketState.Connecting;
        }
        mConnectStartTime = Time.realtimeSinceStartup;
        Thread thread = new Thread(() => Receive(client, ip, port));
        thread.IsBackground = true;
        thread.Start();
    }

    private void Receive(TcpClient client, string ip, int port)
    {
        try
        {
            client.Connect(ip, port);
            NetworkStream stream = client.GetStream();
            lock (mLock)
            {
                if (mClient != client || mState != SocketState.Connecting)
                {
                    client.Close();
                    return;
                }
                mStream = stream;
                mState = SocketState.Connected;
            }
            while (true)
            {
                Message msg = NetTools.ReadFrame(stream);
                lock (mLock)
                {
                    if (mClient != client)
                    {
                        return;
                    }
                    mRecvQueue.Enqueue(msg);
                }
            }
        }
        catch (Exception)
        {
            lock (mLock)
            {
                if (mClient == client)
                {
                    if (mState == SocketState.Connecting)
                    {
                        mState = SocketState.Failed;
                    }
                    else if (mState == SocketState.Connected)
                    {
                        mState = SocketState.Broken;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fails a connect that took longer than ConnectTimeout, and reports a finished connect (the
    /// success or fail callback) and a link the server closed (the break callback) once each.
    /// </summary>
    public void CheckConnTimeout()
    {
        SocketState state;
        lock (mLock)
        {
            if (mState == SocketState.Connecting && Time.realtimeSinceStartup - mConnectStartTime >= ConnectTimeout)
            {
                mState = SocketState.Failed;
                mClient.Close();
            }
            state = mState;
        }
        if (state == mReportedState)
        {
            return;
        }
        mReportedState = state;
        if (state == SocketState.Connected)
        {
            Debug.Log("NetSocket connected to " + mClient.Client.RemoteEndPoint);
            mOnConnSucc();
        }
        else if (state == SocketState.Failed)
        {
            Debug.LogError("NetSocket connect failed");
            mOnConnFail();
        }
        else if (state == SocketState.Broken)
        {
            Debug.LogError("NetSocket closed by the server");
            mOnBreak();
        }
    }

    /// <summary>Takes the messages received so far, oldest first.</summary>
    public Message[] PopRecvMsgs()
    {
        lock (mLock)
        {
            Message[] msgs = mRecvQueue.ToArray();
            mRecvQueue.Clear();
            return msgs;
        }
    }

    /// <summary>Writes one frame; false when not connected or the write fails.</summary>
    public bool Send(Message msg)
    {
        NetworkStream stream;
        lock (mLock)
        {
            if (mState != SocketState.Connected)
            {
                return false;
            }
            stream = mStream;
        }
        try
        {
            NetTools.WriteFrame(stream, msg);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>Closes the link; its receive thread ends and nothing more is delivered.</summary>
    public void DestoryThread()
    {
        lock (mLock)
        {
            if (mClient != null)
            {
                mClient.Close();
                mClient = null;
            }
            mStream = null;
            mRecvQueue.Clear();
            mState = SocketState.Closed;
        }
    }
}
