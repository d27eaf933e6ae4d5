/*
 * Holds and persists expedition progress as a singleton. Every setter writes the whole instance
 * through GameDataConfig right away, and SetExpeditionData swaps in a loaded instance.
 */
using dbc;

using System;
using UnityEngine;

public class ExpeditionMgr:ISingleton<ExpeditionMgr> {
    public int CurLevel = 1;
    public int CurEnemy=0;
    public int HonorValue=0;
    public DateTime LastGetDailyAwardTime;
    /// <summary>
    /// One claimed flag per honor reward; the index is the reward ID minus 1, so valid indices are
    /// 0 to 19.
    /// </summary>
    public bool[] GotAwardList = new bool[20];
    public void SetExpeditionData(ExpeditionMgr data)
    {
        instance = data;
    }

    public void SaveExpeditionData()
    {
        ISingleton<GameDataConfig>.Instance().WriteExpeditionData(ExpeditionMgr.instance);
    }

    public void SetCurLevel(int Level)
    {
        CurLevel = Level;
        SaveExpeditionData();
    }

    public void SetCurEnemyValue(int value)
    {
        CurEnemy = value;
        SaveExpeditionData();
    }

    public void SetCurHonorValue()
    {
        CurEnemy++;
        // Honor is 10 per enemy beaten overall, at five enemies per level: level 3 with CurEnemy
        // now 2 gives ((3-1)*5+2)*10 = 120.
        HonorValue = ((CurLevel - 1) * 5 + CurEnemy) * 10;
        SaveExpeditionData();
        UIManager.Instance.SendMsg(WindowID.ExpeditionUI, WindowMsgID.UpdateExpeditionUI, null);
    }

    public void SetGetDailyAwardTime(DateTime time)
    {
        LastGetDailyAwardTime = time;
        SaveExpeditionData();
    }

    public void GotAward(int index)
    {
        GotAwardList[index] = true;
        SaveExpeditionData();
    }
}
