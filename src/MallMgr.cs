/*
 * Holds the random market stock and its last refresh time, and writes itself through
 * GameDataConfig after each change. ResetMall gathers every RandomItem id with MallNum above zero
 * and draws from them with Util.RandomDiffList and a count of 15. It builds diamond-priced
 * SellItems from the table's price and amount. DeleteMallItemByID removes a bought item, and
 * SetMallData replaces the singleton so that loaded save data is what Instance() returns.
 */
using System.Collections.Generic;
using dbc;
using UnityEngine;
using UnityEngine.UI;

public class MallMgr : ISingleton<MallMgr>
{
    public List<SellItem> MallList = new List<SellItem>();
    public int LastUpdateTime;
    private Dictionary<uint,dbc.RandomItem> dic_data;
    public void SetMallData(MallMgr data)
    {
        ISingleton<MallMgr>.instance = data;
    }

    public void SaveMallData()
    {
        ISingleton<GameDataConfig>.Instance().WriteMallData(ISingleton<MallMgr>.instance);
    }

    public List<SellItem> GetMalllist()
    {
        return MallList;
    }

    public void ResetMall()
    {
        // Seconds from TimeSynchMgr; MallMarketUI later passes this value to IsReset.
        LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
        MallList.Clear();
        dic_data = DicDataManager.GetInstance().dic_RandomItem;
        List<uint> idlist = new List<uint>();
        foreach (var item in dic_data)
        {
            if (item.Value.MallNum > 0)
            {
                idlist.Add(item.Key);
            }
        }
        idlist = Util.RandomDiffList(idlist, 15);
        for (int i = 0; i < idlist.Count; i++)
        {
            SellItem sell = new SellItem();
            sell.id = idlist[i];
            sell.type = MoneyType.MoneyType_Diamond;
            sell.price = dic_data[idlist[i]].MallPrice;
            sell.num = dic_data[idlist[i]].MallNum;
            MallList.Add(sell);
        }
        SaveMallData();
    }

    public void DeleteMallItemByID(uint id)
    {
        for (int i = 0; i < MallList.Count; i++)
        {
            // Only the first match is removed; the break ends the loop straight after Remove. The
            // data is saved even when no item matched.
            if (MallList[i].id == id)
            {
                MallList.Remove(MallList[i]);
                break;
            }
        }
        SaveMallData();
    }
}
