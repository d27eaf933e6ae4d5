using System;

public static class CommonMethod
{
    public static class CommonMethod_Time
    {
        public static string GetCountTimeForLeftTimeUint(uint seconds, FormatType format)
        {
            throw new NotImplementedException("area F");
        }
    }
}
