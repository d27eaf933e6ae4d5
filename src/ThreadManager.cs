using System.Collections.Generic;

/// <summary>
/// The launcher's background downloads. The resources ship with the game here, so nothing is
/// downloaded and downloadSpeed (the current speeds, as shown) stays empty.
/// </summary>
public class ThreadManager
{
    private static ThreadManager instance;

    public List<string> downloadSpeed = new List<string>();

    public static ThreadManager GetInstance()
    {
        if (instance == null)
        {
            instance = new ThreadManager();
        }
        return instance;
    }
}
