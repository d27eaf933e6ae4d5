/*
 * Keeps the unlocked illustration IDs and the catalogue of items that can appear on the
 * illustration screen. AddItem records a newly seen item once, saves the whole manager through
 * GameDataConfig and reports unlock achievements. LoadShowItemData fills the catalogue from the
 * item table, and the two query methods filter that catalogue or the unlocked IDs by item type and
 * show type. SetIllstratedData swaps in a given instance as the singleton.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using dbc;

public class IllstratedDataMgr : ISingleton<IllstratedDataMgr>
{
    public List<uint> IllstratedList = new List<uint>();
    List<Item> showlist=new List<Item>();
    public List<uint> GetList()
    {
        return IllstratedList;
    }

    public void AddItem(uint id)
    {
        // Type 6 items are stored under id-20000, so 20005 becomes 5, and they count as a role
        // unlock; other types keep their own id.
        uint type = DicDataManager.GetInstance().dic_Item[id].Type;
        if (type == 6)
        {
            if (!IllstratedList.Contains(id - 20000))
            {
                IllstratedList.Add(id - 20000);
                // Saving and the achievement update happen only when a new ID is added, so picking
                // up the same item again writes nothing.
                ISingleton<GameDataConfig>.Instance().WriteIllustratedData(instance);
                ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.UnlockIllustraedRole,1,true);
            }
        }
        else
        {
            if (!IllstratedList.Contains(id))
            {
                IllstratedList.Add(id);
                ISingleton<GameDataConfig>.Instance().WriteIllustratedData(instance);
                if (type == (uint)ItemType.Role)
                {
                    ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.UnlockIllustraedRole, 1, true);
                }
                else if (type == (uint)ItemType.Enemy)
                {
                    ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.UnlockIllustraedEnemy, 1, true);
                }
                else if (type == (uint)ItemType.Equip)
                {
                    ISingleton<AchievementMgr>.Instance().UpdateAchievementData(AchievementType.UnlockIllustraedEquip, 1, true);
                }
            }
        }
    }

    public List<Item> GetShowItemList()
    {
        return showlist;
    }

    public void SetIllstratedData(IllstratedDataMgr data)
    {
        instance = data;
    }

    /// <summary>
    /// Appends to showlist without clearing it, adding every enemy, role and equip entry from the
    /// item table on each call.
    /// </summary>
    public void LoadShowItemData()
    {
        Dictionary<uint, Item> dicItemData = DicDataManager.GetInstance().dic_Item;
        foreach (KeyValuePair<uint, Item> item in dicItemData)
        {
            if (item.Value.Type == (uint)ItemType.Enemy || item.Value.Type == (uint)ItemType.Role||item.Value.Type==(uint)ItemType.Equip)
            {
                showlist.Add(item.Value);
            }
        }
    }

    public List<Item> GetItemListByShowType(ItemType type, uint showtype)
    {
        List<Item> list = new List<Item>();
        foreach (Item item in showlist)
        {
            if ((uint)type == item.Type && showtype == item.ShowType)
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// Counts unlocked IDs whose table entry matches both type and show type; IllustratedUI pairs
    /// this with the catalogue size to show unlocked/total.
    /// </summary>
    public int GetUnLoackCountByShowType(ItemType type, uint showtype)
    {
        int count = 0;
        Item item=null;
        foreach (uint id in IllstratedList)
        {
           item = DicDataManager.GetInstance().dic_Item[id];
            if ((uint) type == item.Type && showtype == item.ShowType)
            {
                count++;
            }
        }
        return count;
    }
}
