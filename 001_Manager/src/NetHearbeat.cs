using System;

public class NetHearbeat
{
    public NetHearbeat(Action onTimeout, Action onBreakNet)
    {
    }

    public bool BCheck;

    public void Check()
    {
        throw new NotImplementedException("area C");
    }

    public void OnRecvServerPingBack()
    {
        throw new NotImplementedException("area C");
    }

    public void ResetData()
    {
        throw new NotImplementedException("area C");
    }

    public void SetLastPintTime(float time)
    {
        throw new NotImplementedException("area C");
    }
}
