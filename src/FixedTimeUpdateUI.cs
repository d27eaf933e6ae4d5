using System;

/// <summary>
/// A window whose contents are renewed once a day, at local midnight: IsReset tells whether
/// midnight has passed since a stored renewal time, and FixedUpdateUI runs when midnight passes
/// while the window is open.
/// </summary>
public class FixedTimeUpdateUI : UIWndBase
{
    private int mDayStart;

    /// <summary>Renews the window's contents; each window overrides it.</summary>
    public virtual void FixedUpdateUI()
    {
    }

    /// <param name="lastTime">The last renewal, in seconds since 1970 (0 for never).</param>
    public bool IsReset(int lastTime)
    {
        return lastTime < DayStart();
    }

    void Update()
    {
        int dayStart = DayStart();
        if (mDayStart != 0 && dayStart != mDayStart)
        {
            FixedUpdateUI();
        }
        mDayStart = dayStart;
    }

    /// <summary>Today's local midnight in seconds since 1970.</summary>
    private static int DayStart()
    {
        return (int)new DateTimeOffset(TimeSynchMgr.GetInstance().GetCurTime().Date).ToUnixTimeSeconds();
    }
}
