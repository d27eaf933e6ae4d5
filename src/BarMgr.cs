/*
 * Keeps per-BarType lottery state (timestamps, draw counters, a first ten-draw flag and today's
 * hero pool) and performs the draws. Every lookup goes through GetBarDataByType, which creates and
 * stores a record with a fresh pool the first time a type is asked for. Each setter writes the
 * whole singleton through GameDataConfig right after changing it. Draws grant their items through
 * ItemDataMgr as they are rolled, then update the counters with SetTimes.
 */
using System;
using System.Collections.Generic;
using dbc;
using UnityEngine;

/// <summary>
/// Saved lottery state for one BarType; the time fields hold seconds from
/// TimeSynchMgr.GetCurSecond.
/// </summary>
public class BarData
{
    public int lastUpdateTime;

    public int LastUpdateTimesTime;

    public int LastPoolUpdateTime;

    public int times;

    public BarType type = BarType.Coin;

    /// <summary>
    /// Hero ids in today's pool, filled by GetBarList.
    /// </summary>
    public List<uint> list = new List<uint>();

    public bool isFirst = true;
}

public class BarMgr : ISingleton<BarMgr>
{

    public List<BarData> BarList = new List<BarData>();

    /// <summary>
    /// Replaces the singleton instance itself, so the given object becomes what every later call
    /// reads and saves.
    /// </summary>
    public void SetBarData(BarMgr data)
    {
        instance = data;
    }

    public void SaveBarDate()
    {
        ISingleton<GameDataConfig>.Instance().WriteBarData(ISingleton<BarMgr>.instance);
    }

    public BarData GetBarDataByType(BarType type)
    {
        foreach (BarData item in BarList)
        {
            if (type == item.type)
            {
                return item;
            }
        }

        BarData data = new BarData();
        data.type = type;
        data.list = GetBarList(type);
        BarList.Add(data);

        return data;
    }

    public void SetLastUpdate(BarType type)
    {
        BarData data = GetBarDataByType(type);

        data.lastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();

        SaveBarDate();
    }

    public int GetLastUpdate(BarType type)
    {
        BarData data = GetBarDataByType(type);

        return data.lastUpdateTime;
    }

    /// <summary>
    /// Free once 300 seconds have passed since the last stamp for Coin, or 86400 for any other
    /// type; a record still at 0 counts as free once the current second reaches that amount.
    /// </summary>
    public bool IsFree(BarType type)
    {

        int time = 0;

        if (type == BarType.Coin)
        {
            time = 5 * 60;
        }
        else
        {
            time = 24 * 60 * 60;
        }

        BarData data = GetBarDataByType(type);

        if (TimeSynchMgr.GetInstance().GetCurSecond() - data.lastUpdateTime >= time)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A ten-draw only clears isFirst. A single Gold draw counts up and wraps on the tenth, so 9
    /// becomes 0; other types count only free single draws and stop at 5.
    /// </summary>
    public void SetTimes(BarType type, bool isten, bool free)
    {
        BarData data = GetBarDataByType(type);

        if (isten)
        {
            data.isFirst = false;
        }
        else
        {
            if (type == BarType.Gold)
            {
                data.times++;

                if (data.times >= 10)
                {
                    data.times = 0;
                }
            }
            else
            {
                if (free)
                {
                    data.times++;
                }

                if (data.times > 5)
                {
                    data.times = 5;
                }
            }
        }


        SaveBarDate();
    }

    public int GetTimes(BarType type)
    {
        BarData data = GetBarDataByType(type);

        return data.times;
    }

    public int GetLastUpdateTimesTime(BarType type)
    {
        BarData data = GetBarDataByType(type);

        return data.LastUpdateTimesTime;
    }

    /// <summary>
    /// Stamps the current second and restarts the counter; BarUI calls this when IsReset reports
    /// the stored stamp is stale.
    /// </summary>
    public void UpdateTimesTime(BarType type)
    {
        BarData data = GetBarDataByType(type);

        data.LastUpdateTimesTime = TimeSynchMgr.GetInstance().GetCurSecond();

        data.times = 0;

        SaveBarDate();
    }

    public void SetPoolLastUpdate(BarType type)
    {
        BarData data = GetBarDataByType(type);

        data.LastPoolUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();

        SaveBarDate();
    }

    public int GetPoolLastUpdate(BarType type)
    {
        BarData data = GetBarDataByType(type);

        return data.LastPoolUpdateTime;
    }

    /// <summary>
    /// Rolls a new pool and records this second as the pool update time.
    /// </summary>
    public void SetList(BarType type)
    {
        BarData data = GetBarDataByType(type);

        data.list = GetBarList(type);

        data.LastPoolUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();

        SaveBarDate();
    }

    /// <summary>
    /// Builds the pool on demand when it is empty.
    /// </summary>
    public List<uint> GetList(BarType type)
    {
        BarData data = GetBarDataByType(type);

        if (data.list.Count == 0)
        {
            SetList(type);
        }

        return data.list;
    }

    /// <summary>
    /// Candidates are heroes of Rare 2 or 3 for Coin and of Rare 4 or 5 otherwise; they are passed
    /// to Util.RandomDiffList with 10.
    /// </summary>
    private List<uint> GetBarList(BarType type)
    {
        List<uint> idList = new List<uint>();

        int rare1 = 0;

        int rare2 = 0;

        if (type == BarType.Coin)
        {
            rare1 = 2;

            rare2 = 3;
        }
        else
        {
            rare1 = 4;

            rare2 = 5;
        }

        Dictionary<uint, Hero> dic = DicDataManager.GetInstance().dic_Hero;

        foreach (var item in dic)
        {
            if (item.Value.Rare == rare1 || item.Value.Rare == rare2)
            {
                idList.Add(item.Key);
            }
        }

        return Util.RandomDiffList(idList, 10);
    }

    public bool IsFirst(BarType type)
    {
        BarData data = GetBarDataByType(type);

        return data.isFirst;
    }

    /// <summary>
    /// A ten-draw is nine ordinary rolls plus one guaranteed hero: bar.Reward on the first ten-draw
    /// for this type, and afterwards a random id from the pool. A single draw is one roll, forced
    /// to a pool hero when must is set. SetTimes runs after the items are granted.
    /// </summary>
    public List<DropItem> GetLotteryList(BarType type, bool isten, Bar bar, bool free = false, bool must = false)
    {
        List<DropItem> resultList = new List<DropItem>();

        BarData data = GetBarDataByType(type);

        if (isten)
        {
            for (int index = 0; index < 9; index++)
            {
                resultList.Add(RandomLotteryOnes(type, bar));
            }
            
            DropItem temp = new DropItem();
            
            if (data.isFirst)
            {
                temp.id = bar.Reward;
            }
            else
            {
                temp.id = data.list[UnityEngine.Random.Range(0, data.list.Count)];
            }

            temp.num = 1;

            ISingleton<ItemDataMgr>.Instance().GMGetItem(temp.id, temp.num, false);

            resultList.Add(temp);
        }
        else
        {
            resultList.Add(RandomLotteryOnes(type, bar,must));
        }

        SetTimes(type, isten, free);

        return resultList;
    }


    /// <summary>
    /// Util.GetRandomIndex turns bar.Gailv into an index: 0 gives a random item, any other index
    /// gives a pool hero, and index 1 also adds 20000 to the id, so 1005 becomes 21005. The id is
    /// granted before it is returned.
    /// </summary>
    private DropItem RandomLotteryOnes(BarType type, dbc.Bar bar, bool must = false)
    {
        DropItem item = new DropItem();

        uint tempId = 0;

        int count = 0;

        BarData data = GetBarDataByType(type);

        if (must)
        {
            tempId = data.list[UnityEngine.Random.Range(0, data.list.Count)];

            count = 1;

            ISingleton<ItemDataMgr>.Instance().GMGetItem(tempId, count, false);

            item.id = tempId;

            item.num = count;

        }
        else
        {
            int index = 0;

            index = Util.GetRandomIndex(bar.Gailv);

            if (index == 0)
            {
                item = GetRandomItem(type);
            }
            else
            {
                tempId = data.list[UnityEngine.Random.Range(0, data.list.Count)];

                count = 1;

                if (index == 1)
                {
                    tempId += 20000;
                }

                ISingleton<ItemDataMgr>.Instance().GMGetItem(tempId, count, false);

                item.id = tempId;

                item.num = count;
            }

        }

        return item;
    }

    /// <summary>
    /// Candidates are RandomItem entries with a positive barNum for Coin, or a positive barNum2
    /// otherwise, and that same field is the count granted. At least one entry must qualify, since
    /// an index is taken from the list.
    /// </summary>
    private DropItem GetRandomItem(BarType type)
    {
        Dictionary<uint, RandomItem> dic = DicDataManager.GetInstance().dic_RandomItem;

        List<uint> tempList = new List<uint>();

        foreach (var item in dic)
        {
            if (type == BarType.Coin)
            {
                if (item.Value.barNum > 0)
                {
                    tempList.Add(item.Key);
                }
            }
            else
            {
                if (item.Value.barNum2 > 0)
                {
                    tempList.Add(item.Key);
                }
            }
        }

        uint tempId = tempList[UnityEngine.Random.Range(0, tempList.Count)];

        int temoCount = 0;

        if (type == BarType.Coin)
        {
            temoCount = dic[tempId].barNum;
        }
        else
        {
            temoCount = dic[tempId].barNum2;
        }

        ISingleton<ItemDataMgr>.Instance().GMGetItem(tempId, temoCount, false);

        return new DropItem { id = tempId, num = temoCount };
    }
}
