using System.Collections.Generic;

/// <summary>
/// Counts what the player has done towards tasks, by kind of check and item id.
/// </summary>
public class TaskMgr : ISingleton<TaskMgr>
{
    public Dictionary<string, int> CheckCounts = new Dictionary<string, int>();

    public void CommonTaskCheck(TaskCheckType type, uint id, int num)
    {
        string key = (int)type + "_" + id;
        int count;
        CheckCounts.TryGetValue(key, out count);
        CheckCounts[key] = count + num;
    }

    public void SetTaskData(TaskMgr data)
    {
        ISingleton<TaskMgr>.instance = data;
    }
}
