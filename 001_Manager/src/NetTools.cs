using System;
using System.IO;

public static class NetTools
{
    public static byte[] MemoryStreamToBytes(MemoryStream ms, int offset)
    {
        throw new NotImplementedException("area C");
    }
}
