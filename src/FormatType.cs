/// <summary>
/// Clock formats; GetCountTimeForLeftTimeUint ignores this value and prints hours:minutes:seconds.
/// </summary>
public enum FormatType
{
    hour_min_sec,
}
