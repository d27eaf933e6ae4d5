using System;
using System.Collections.Generic;
using dbc;

/// <summary>
/// The mines: each yields its item by the hour up to its store, collected with ResetMines.
/// </summary>
public class MinesMgr : ISingleton<MinesMgr>
{
    /// <summary>The last collection of each mine, in seconds (TimeSynchMgr); a mine never collected is full.</summary>
    public Dictionary<uint, int> CollectTime = new Dictionary<uint, int>();

    /// <summary>What the mine holds now: Speed for each whole hour since the last collection, at most Max.</summary>
    public int GetMinesNum(uint id)
    {
        Mines mine = DicDataManager.GetInstance().dic_Mines[id];
        int last;
        CollectTime.TryGetValue(id, out last);
        long hours = (TimeSynchMgr.GetInstance().GetCurSecond() - (long)last) / 3600;
        return (int)Math.Min(mine.Max, hours * mine.Speed);
    }

    /// <summary>Collects the mine's store into the bag and starts it again from empty.</summary>
    public void ResetMines(uint id)
    {
        int num = GetMinesNum(id);
        if (num <= 0)
        {
            ISingleton<CommonTip>.Instance().ShowTip("矿产尚未产出");
            return;
        }
        ISingleton<ItemDataMgr>.Instance().GMGetItem(DicDataManager.GetInstance().dic_Mines[id].ItemID, num, true);
        CollectTime[id] = TimeSynchMgr.GetInstance().GetCurSecond();
        ISingleton<GameDataConfig>.Instance().WriteMinesData(ISingleton<MinesMgr>.instance);
    }

    public void SetMinesData(MinesMgr data)
    {
        ISingleton<MinesMgr>.instance = data;
    }
}
