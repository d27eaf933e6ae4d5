using System;
using FENVILIA.Manager;
using UnityEngine;

/// <summary>
/// The heartbeat in play: Check sends a ping every PingInterval seconds of game time, calls the
/// break callback when the previous ping went unanswered, and the timeout callback once no ping
/// answer came for TimeOut seconds.
/// </summary>
public class NetHearbeat
{
    public const float PingInterval = 5f;

    public const float TimeOut = 15f;

    private Action mOnTimeout;
    private Action mOnBreakNet;
    private float mLastPingTime;
    private float mLastBackTime;

    public NetHearbeat(Action onTimeout, Action onBreakNet)
    {
        mOnTimeout = onTimeout;
        mOnBreakNet = onBreakNet;
    }

    /// <summary>Check does nothing while false.</summary>
    public bool BCheck;

    public void Check()
    {
        if (!BCheck)
        {
            return;
        }
        float now = Time.realtimeSinceStartup;
        if (now - mLastBackTime >= TimeOut)
        {
            mOnTimeout();
            return;
        }
        if (now - mLastPingTime >= PingInterval)
        {
            if (mLastBackTime < mLastPingTime)
            {
                mOnBreakNet();
            }
            mLastPingTime = now;
            NetworkManager.Instance.SendPing();
        }
    }

    public void OnRecvServerPingBack()
    {
        mLastBackTime = Time.realtimeSinceStartup;
    }

    /// <summary>Starts the timeout afresh from now.</summary>
    public void ResetData()
    {
        mLastBackTime = Time.realtimeSinceStartup;
    }

    public void SetLastPintTime(float time)
    {
        mLastPingTime = time;
    }
}
