using System;

public static class Proto2Json
{
    public static string ConvertProto2JsonString(Message msg, Type type)
    {
        throw new NotImplementedException("area C");
    }
}
