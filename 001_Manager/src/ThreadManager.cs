using System;
using System.Collections.Generic;

public class ThreadManager
{
    public List<string> downloadSpeed;

    public static ThreadManager GetInstance()
    {
        throw new NotImplementedException("area B");
    }
}
