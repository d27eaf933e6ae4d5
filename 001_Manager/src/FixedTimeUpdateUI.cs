using System;

public class FixedTimeUpdateUI : UIWndBase
{
    public virtual void FixedUpdateUI()
    {
        throw new NotImplementedException("area F");
    }

    public bool IsReset(int lastTime)
    {
        throw new NotImplementedException("area F");
    }
}
