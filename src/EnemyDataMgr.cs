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

    /// <summary>The enemy of the coming battle, "position;level;enemy id" split as a stage writes it.</summary>
    public string[] BattleEnemyList;

    /// <summary>The level the coming battle's enemies fight at.</summary>
    public int BattleLevel;

    /// <summary>An expedition battle: the chosen enemy fights at the stage's level.</summary>
    public void SetEnemyListByExpedition(int level, string[] enemyList)
    {
        BattleEnemyList = enemyList;
        BattleLevel = level;
    }
}
