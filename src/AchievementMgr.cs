/*
 * Keeps the player's achievement state: one progress record per achievement type and a
 * per-position list of attribute bonuses earned from achievements. Types 1..10 map to list index
 * type-1, and positions map to AchArmyAttrList by their ArmyType value. UpdateAchievementData adds
 * progress, walks the table's tiers for that type, advances the level and adds each met tier's
 * bonus. Every change is written back through GameDataConfig. GetWndShowList builds the id order
 * the achievement window displays.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoCmd;
using dbc;

public class AchievementData
{
    /// <summary>
    /// 1-based achievement type; its list index is type-1.
    /// </summary>
    public int type;
    /// <summary>
    /// Cumulative progress shared by all tiers of this type.
    /// </summary>
    public int FinishNum;
    /// <summary>
    /// Number of tiers already reached; it is also the index of the next tier in the type's id
    /// list.
    /// </summary>
    public int level;
}

public class AchArmyAttr
{
    /// <summary>
    /// Position index, matching the ArmyType value used to index AchArmyAttrList.
    /// </summary>
    public int pos;
    public List<ItemAttr> attrlist = new List<ItemAttr>();
}

public class AchievementMgr : ISingleton<AchievementMgr>
{
    //成就状态数据
    public List<AchievementData> AchievementList = new List<AchievementData>();
    //成就属性加成列表
    public List<AchArmyAttr> AchArmyAttrList = new List<AchArmyAttr>();
    
    //设置局部成员变量
    public void SetAchievementData(AchievementMgr data)
    {
        // The singleton is replaced before seeding, so SaveAchievementData below writes this
        // loaded object.
        ISingleton<AchievementMgr>.instance = data;
        // An empty list marks a fresh save. It is seeded with ten types at level 0 and five
        // positions, each holding attribute ids 1101 and 1103 at value 0.
        if (data.AchievementList.Count == 0)
        {
            for (int i = 0; i < 10; i++)
            {
                AchievementData temp = new AchievementData();
                temp.type = i + 1;
                temp.FinishNum = 0;
                temp.level = 0;
                data.AchievementList.Add(temp);
            }

            for (int i = 0; i < 5; i++)
            {
                AchArmyAttr temp = new AchArmyAttr();
                temp.pos = i;

                ItemAttr x = new ItemAttr();
                x.id = 1101;
                x.attrValue = 0;
                ItemAttr y = new ItemAttr();
                y.id = 1103;
                y.attrValue = 0;

                temp.attrlist.Add(x);
                temp.attrlist.Add(y);

                data.AchArmyAttrList.Add(temp);
            }

            SaveAchievementData();
        }
    }

    // 保存成就数据到本地
    public void SaveAchievementData()
    {
        ISingleton<GameDataConfig>.Instance().WriteAchievementData(ISingleton<AchievementMgr>.instance);
    }

    public AchievementData GetAchDataByType(AchievementType type)
    {
        // Assumes the enum value is 1-based and within the seeded range. Any other value throws.
        return AchievementList[(int)(type) - 1];
    }

    // 获取成就进度
    public int GetAchSliderByType(int type)
    {
        return AchievementList[type - 1].FinishNum;
    }

    /// <summary>
    /// Returns 0 when the position has no entry with that attribute id.
    /// </summary>
    public int GetAchArmyAttrByPos(ArmyType type, uint attrkey)
    {
        List<ItemAttr> temp = AchArmyAttrList[(int)type].attrlist;
        foreach (ItemAttr x in temp)
        {
            if(attrkey == x.id)
            {
                return x.attrValue;
            }
        }

        return 0;
    }

    // 刷新成就数据
    public void SetAchArmyAttrByPos(ArmyType type,uint attrkey,int attrvalue)
    {
        // Adds to the stored value rather than replacing it, so bonuses build up. Only the first
        // matching id is changed. An id not in the list is silently ignored, with no army refresh
        // and no save.
        List<ItemAttr> temp = AchArmyAttrList[(int)type].attrlist;
        foreach (ItemAttr x in temp)
        {
            if (attrkey == x.id)
            {
                x.attrValue += attrvalue;
                // Army stats are recomputed right away so the new bonus takes effect before
                // saving.
                ArmyDataMgr.Instance().UpDateArmyData();
                SaveAchievementData();
                return;
            }
        }
    }

    // 成就界面成就排序
    public List<uint> GetWndShowList()
    {
        //获取显示在成就列表界面的id
        List<uint> mcurlist = GetCurAchievementList();
        // Rows are ordered as the next tier of each type first, then the last reached tier of each
        // type. A type at level 3, for example, contributes tier index 3 and later tier index 2.
        List<uint> mfinishlist = GetFinishAchievementList();
        mcurlist.AddRange(mfinishlist);
        return mcurlist;
    }

    // 获取成就列表界面未领取成就的list
    private List<uint> GetCurAchievementList()
    {
        List<uint> mshowlist = new List<uint>();
        foreach (AchievementData data in AchievementList)
        {
            List<uint> idlist = GetAchievementByType((AchievementType)data.type);
            AchievementData temp = AchievementList[data.type - 1];
            // Level 10 is treated as all tiers done. Below that, idlist must hold at least level+1
            // ids or the index throws.
            if (temp.level < 10)
            {
                mshowlist.Add(idlist[temp.level]);
            }
        }
        return mshowlist;
    }

    // 当前已完成1档以上的成就排列list
    private List<uint> GetFinishAchievementList()
    {
        List<uint> mshowlist = new List<uint>();
        foreach (AchievementData data in AchievementList)
        {
            List<uint> idlist = GetAchievementByType((AchievementType)data.type);
            AchievementData temp = AchievementList[data.type - 1];
            // Level 0 has no reached tier yet, so the type adds nothing here.
            if (temp.level > 0)
            {
                mshowlist.Add(idlist[temp.level - 1]);
            }
        }
        return mshowlist;
    }

    //更新成就数据
    public void UpdateAchievementData(AchievementType type, int num, bool isadd = true)
    {
        AchievementData temp = AchievementList[(int)(type) - 1];
        List<uint> templist = GetAchievementByType(type);
        Chengjiu tempconfig = null;
        int startLevel = temp.level;
        // With isadd, num is an increment. Otherwise it is an absolute value that only raises
        // FinishNum, never lowers it.
        if (isadd)
            temp.FinishNum += num;
        else
        {
            if (num > temp.FinishNum)
                temp.FinishNum = num;
        }
        // Starts at the first unreached tier and stops at the first unmet one, so one call can
        // cross several tiers. For example, FinishNum 60 against tiers of 10, 50 and 100 raises
        // the level by two, shows two tips and applies two bonuses.
        for (int i = startLevel; i < templist.Count; i++)
        {
            tempconfig = DicDataManager.GetInstance().dic_Achievement[templist[i]];
            if (temp.FinishNum >= tempconfig.Num)
            {
                //成就tips
                TipsManager.GetInstance().LoadAchievementTips(templist[i]);
                temp.level++;
                // Weizhi 6 spreads the bonus to all five positions 0..4. Other values go to
                // position Weizhi-1.
                if (tempconfig.Weizhi == 6)
                {
                    for (int s = 0; s < 5; s++)
                    {
                        SetAchArmyAttrByPos((ArmyType)s, (uint)tempconfig.Value, tempconfig.ValueNum);
                    }
                }
                else
                {
                    SetAchArmyAttrByPos((ArmyType)(tempconfig.Weizhi - 1), (uint)tempconfig.Value, tempconfig.ValueNum);
                }
            }
            else
                break;
        }

        SaveAchievementData();
    }

    // 获取成就表对应列表
    private List<uint> GetAchievementByType(AchievementType type)
    {
        // Tier order is the dictionary's enumeration order of the matching keys, and level indexes
        // into this list.
        List<uint> idList = new List<uint>();
        Dictionary<uint, Chengjiu> dic_Achievement = DicDataManager.GetInstance().dic_Achievement;
        foreach (KeyValuePair<uint, Chengjiu> pair in dic_Achievement)
        {
            if ((int)type == pair.Value.Type)
            {
                idList.Add(pair.Key);
            }
        }
        return idList;
    }
}
