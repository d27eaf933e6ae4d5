using System;
using System.Globalization;

/// <summary>
/// The game's clock: the current time, and times as seconds since 1970-01-01 (UTC).
/// </summary>
public class TimeSynchMgr
{
    private static TimeSynchMgr instance;

    public static TimeSynchMgr GetInstance()
    {
        if (instance == null)
        {
            instance = new TimeSynchMgr();
        }
        return instance;
    }

    public DateTime GetCurTime()
    {
        return DateTime.Now;
    }

    public int GetCurSecond()
    {
        return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// A local time written "yyyy-MM-dd HH:mm:ss" as seconds since 1970-01-01 (UTC).
    /// </summary>
    public uint GetTimeStamp(string time)
    {
        DateTime local = DateTime.ParseExact(time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        return (uint)new DateTimeOffset(local).ToUnixTimeSeconds();
    }
}
