/*
 * Tracks the player's military ranks: the population total, which rank IDs are unlocked and which
 * one is in use, all checked against the rank table in dic_JunXian. AddBody raises population,
 * rescans the whole table for newly met thresholds and saves the object. UseJunxianByID also
 * saves, then refreshes the rank window and army data.
 */
using System.Collections.Generic;
using System.Linq;

public class JunXianMgr : ISingleton<JunXianMgr>
{
    public uint UseJunXian = 0;                   //使用军衔
    public List<uint> UnlockList = new List<uint>();   //解锁的军衔

    public int TotalBody;    //当前人口

    #region 解锁军衔
    /// <summary>
    /// Population is granted first so the rescan inside AddBody sees the new total; then the map
    /// entry for id and the one numbered just below it are unlocked.
    /// </summary>
    public void UnLockChengChi(uint id)
    {
        //城池解锁增加城池人口
        ISingleton<JunXianMgr>.Instance().AddBody(Util.GetMapBodyByID(id));    //把添加人口放到这里 方便以后改
        ISingleton<FuBenMgr>.Instance().UnLockFuben(id);
        ISingleton<FuBenMgr>.Instance().UnLockFuben(id - 1);
    }

    /// <summary>
    /// Zero stands for no rank selected and yields null; any other value must be a key of
    /// dic_JunXian, since the Dictionary indexer throws on a missing key.
    /// </summary>
    public dbc.Junxian GetUseJunXianData()
    {
        if (UseJunXian == 0)
        {
            return null;
        }
        return DicDataManager.GetInstance().dic_JunXian[UseJunXian];
    }

    public void AddBody(int body)
    {
        TotalBody += body;
        ISingleton<CommonTip>.Instance().ShowTipsById(102, Util.SetTextColor("【 增加人口  】", Util.GetQualityColor((int)Quality.Quality_Red))  + "x" + body);
        UnLockJunXian();
    }

    public void UnLockJunXian()
    {
        //增加军衔解锁
        int heroNum = ISingleton<ItemDataMgr>.Instance().GetItemNumByType(ItemType.Role);
        Dictionary < uint, dbc.Junxian > list = DicDataManager.GetInstance().dic_JunXian;
        foreach (KeyValuePair<uint, dbc.Junxian> info in list)
        {
            // Both thresholds must be met: a rank needing 50 population and 3 heroes stays locked
            // at 80 population with 2 heroes. Nothing is ever removed, so the list only grows.
            if (TotalBody >= info.Value.NeedBody && heroNum >= info.Value.NeedHero)
            {
                UnLockID(info.Key);
            }
        }
        // The whole manager, TotalBody included, is saved after every scan, whether or not
        // anything new unlocked.
        ISingleton<GameDataConfig>.Instance().WriteJunXianData(ISingleton<JunXianMgr>.instance);
    }

    public void UnLockID(uint id)
    {
        if(!UnlockList.Contains(id))
        {
            UnlockList.Add(id);
        }
    }

    public bool IsUnLock(uint id)
    {
        if (UnlockList.Contains(id))
        {
            return true;
        }
        return false;
    }

    public bool IsUseIng(uint id)
    {
        return id == UseJunXian;
    }

    /// <summary>
    /// True when any unlocked rank has Quality at or below level; with unlocked qualities 5 and 7,
    /// level 6 gives true and level 4 false. An empty list gives false.
    /// </summary>
    public bool IsUnLockByLevel(int level)
    {
        dbc.Junxian junxian = null;
        foreach (uint id in UnlockList)
        {
            junxian = DicDataManager.GetInstance().dic_JunXian[id];
            if(junxian.Quality <= level)
            {
                return true;
            }
        }
        return false;
    }
    #endregion


    public void SetJunXianData(JunXianMgr data)
    {
        ISingleton<JunXianMgr>.instance = data;
    }

    /// <summary>
    /// Matches Quality exactly and keeps the dictionary's enumeration order.
    /// </summary>
    public List<uint> GetJunXianListByLevel(int level)
    {
        List<uint> list = new List<uint>();
        Dictionary<uint, dbc.Junxian> data = DicDataManager.GetInstance().dic_JunXian;
        foreach (KeyValuePair<uint, dbc.Junxian> info in data)
        {
            if(info.Value.Quality == level)
            {
                list.Add(info.Key);
            }
        }
        return list;
    }

    public void UseJunxianByID(uint id)
    {
        UseJunXian = id;
        ISingleton<CommonTip>.Instance().ShowTip("军衔切换成功",TipType.PopTip,1.5f);
        //通知UI刷新
        UIManager.Instance.SendMsg(WindowID.OfficialUI, WindowMsgID.OfficiaUseJunXian);
        // The choice is saved after the UI message, and the army data is refreshed last.
        ISingleton<GameDataConfig>.Instance().WriteJunXianData(ISingleton<JunXianMgr>.instance);

        ArmyDataMgr.Instance().UpDateArmyData();
    }

    public string GetJunXianNameByID(uint id)
    {
        return DicDataManager.GetInstance().dic_JunXian[id].Name;
    }

    /// <summary>
    /// Returns the smallest quality among the unlocked ranks, or 0 with none unlocked.
    /// </summary>
    public int GetUnLockMaxJunxianQuality()
    {
        // Duplicate qualities are skipped before sorting; unlocked ranks of quality 4, 2 and 4
        // give [2, 4] after Sort, so 2 is returned.
        List<int> list = new List<int>();
        int quality = 0;
        foreach (uint id in UnlockList)
        {
            quality = DicDataManager.GetInstance().dic_JunXian[id].Quality;
            if (!list.Contains(quality))
            {
                list.Add(quality);
            }
        }
        list.Sort();
        return list.Count > 0 ? list[0] : 0;
    }
}
