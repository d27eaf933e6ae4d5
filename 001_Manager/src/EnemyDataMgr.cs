using System;
using System.Collections.Generic;

/// <summary>
/// How many of each enemy the player has killed, saved as the kill-enemy data.
/// </summary>
public class EnemyDataMgr : ISingleton<EnemyDataMgr>
{
    public Dictionary<uint, int> KillNumList = new Dictionary<uint, int>();

    public int GetKillNumByID(uint id)
    {
        int num;
        KillNumList.TryGetValue(id, out num);
        return num;
    }

    public void SetEnemyData(EnemyDataMgr data)
    {
        ISingleton<EnemyDataMgr>.instance = data;
    }

    public void SetEnemyListByExpedition(int level, string[] enemyList)
    {
        throw new NotImplementedException("area J");
    }
}
