using UnityEngine;

/// <summary>
/// Runs with the main city: counts the time played (ActivityMgr.DurTime) and checks the system
/// clock every frame.
/// </summary>
public class ActivityOnLineCheck : MonoBehaviour
{
    void Update()
    {
        ISingleton<ActivityMgr>.Instance().UpdateDurTime();
        ISingleton<ActivityMgr>.Instance().CheckChangeTime();
    }
}
