public static class CommonMethod
{
    public static class CommonMethod_Time
    {
        /// <summary>
        /// A count of seconds left as a clock text, e.g. 299 as "00:04:59" for hour_min_sec.
        /// </summary>
        public static string GetCountTimeForLeftTimeUint(uint seconds, FormatType format)
        {
            return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }
    }
}
