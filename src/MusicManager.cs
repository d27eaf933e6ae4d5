using UnityEngine;

/// <summary>
/// Plays the sounds of the Sound table by id. There is no audio device here, so playing checks
/// the id against the table and names the clip in the log.
/// </summary>
public class MusicManager : MonoBehaviour
{
    private static MusicManager instance;

    public static MusicManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("MusicManager");
                Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<MusicManager>();
            }
            return instance;
        }
    }

    public void Play(int soundId)
    {
        if (!DicDataManager.GetInstance().dic_Sound.ContainsKey((uint)soundId))
        {
            DicDataManager.PrintErrorWhenKeyNotInTable("Sound", soundId.ToString());
            return;
        }
        Debug.Log("[Sound] " + soundId);
    }
}
