/*
 * Models one inventory entry built from a static item table row, which it holds with a count, a
 * bag position, a quality, a star, a level and a skill level. The constructor copies the row's
 * type fields and fills EquipAttrList: equipment gets a rolled attribute plus a base one, and role
 * items get four base attributes. The attribute getters read that list and layer bonuses on it:
 * the quality table for roles, inlaid stones for equipment, then per-level factors. The methods
 * that raise level, skill or quality also notify the army, task and bag managers.
 */
using UnityEngine;
using System.Collections.Generic;
using dbc;

public partial class ItemInfo
{
    /// <summary>
    /// Key into every table lookup in this class, so the same id must exist in dic_Item and, for
    /// the matching type, in dic_Equip or dic_Hero.
    /// </summary>
    public uint Id;
    public int num;
    public PackageType package_type;
    public PackagePostion package_pos = new PackagePostion();
    /// <summary>
    /// Cached from the item row in the constructor; GetDevAttrValueByID and GetAttrValueByZizhiID
    /// overwrite it from the table before branching on it.
    /// </summary>
    private uint m_type;
    private uint sub_type;
    public int m_qaulity;
    public uint star;
    private uint show_type;
    private uint show_sub_type;
    private uint profe;
    public uint level;
    public uint skill_exp;
    public uint skill_level;
    public bool is_explore = false;
    /// <summary>
    /// Five inlay slots holding stone ids; IsInlayStones treats any value above zero as a filled
    /// slot.
    /// </summary>
    public uint[] InlayStones = new uint[5];

    /// <summary>
    /// 及装备属性
    /// </summary>
    public List<ItemAttr> EquipAttrList = new List<ItemAttr>();
    /// <summary>
    /// 改物品(客户端)
    /// </summary>
    private dbc.Item itemData;

    /// <summary>
    /// Leaves every field at its default and EquipAttrList empty, so all attribute getters return 0
    /// until fields are set by hand.
    /// </summary>
    public ItemInfo() {

    }

    public ItemInfo(dbc.Item item, int count = 1)
    {
        Id = item.ID;
        this.itemData = item;
        num = count;
        m_type = item.Type;
        sub_type = item.SubType;
        m_qaulity = item.Quality;
        package_pos.x = 0;
        package_pos.y = 0;
        show_type = item.ShowType;
        show_sub_type = item.ShowSubType;
        // Equip and Role are the only types that get attributes; any other type leaves
        // EquipAttrList empty.
        if (m_type == (uint)ItemType.Equip)
        {
            Equip equip = DicDataManager.GetInstance().dic_Equip[Id];
            ItemAttr itemAttr = new ItemAttr();
            itemAttr.id = equip.AttrID;
            // Rolled once here, so two equips built from the same row can differ. The roll is
            // stored and never rerolled. The +1 keeps AttrMax in the range Random.Range rolls.
            itemAttr.attrValue = UnityEngine.Random.Range(equip.AttrMin, equip.AttrMax + 1);
            EquipAttrList.Add(itemAttr);

            // Second entry: the fixed base attribute taken straight from the equip row.
            ItemAttr baseAttr = new ItemAttr();
            baseAttr.id = equip.BaseID;
            baseAttr.attrValue = equip.BaseValue;
            EquipAttrList.Add(baseAttr);
            profe = equip.profes;
        }
        else if (m_type == (uint)ItemType.Role)
        {
            // A role always starts at level 1, skill level 1 and quality 1, overriding the quality
            // copied from the item row above.
            level = 1;
            skill_level = 1;
            m_qaulity = 1;
            Hero hero = DicDataManager.GetInstance().dic_Hero[Id];
            ItemAttr attr1 = new ItemAttr();
            attr1.id = hero.BaseID1;
            attr1.attrValue = hero.BaseValue1;
            EquipAttrList.Add(attr1);
            ItemAttr attr2 = new ItemAttr();
            attr2.id = hero.BaseID2;
            attr2.attrValue = hero.BaseValue2;
            EquipAttrList.Add(attr2);
            ItemAttr attr3 = new ItemAttr();
            attr3.id = hero.BaseID3;
            attr3.attrValue = hero.BaseValue3;
            EquipAttrList.Add(attr3);
            ItemAttr attr4 = new ItemAttr();
            attr4.id = hero.BaseID4;
            attr4.attrValue = hero.BaseValue4;
            EquipAttrList.Add(attr4);
        }
    }

    /// <summary>
    /// 获取物品类型
    /// </summary>
    /// <returns></returns>
    public uint GetType()
    {
        // Reads the type from the table on each call rather than returning the cached m_type. It
        // shares its name with object.GetType but returns the table's uint.
        dbc.Item item = DicDataManager.GetInstance().dic_Item[Id];
        return item.Type;
    }

    /// <summary>
    /// 获取物品子类型
    /// </summary>
    /// <returns></returns>
    public uint GetSubType()
    {
        Item item = DicDataManager.GetInstance().dic_Item[Id];
        return item.SubType;
    }

    /// <summary>
    /// 获取装备兵种
    /// </summary>
    /// <returns></returns>
    public uint GetProfe()
    {
        Equip equip = DicDataManager.GetInstance().dic_Equip[Id];
        return equip.profes;
    }


    /// <summary>
    /// 获取物品显示类型
    /// </summary>
    /// <returns></returns>
    public uint GetShowType()
    {
        Item item = DicDataManager.GetInstance().dic_Item[Id];
        return item.ShowType;
    }

    /// <summary>
    /// 获取物品显示子类型
    /// </summary>
    /// <returns></returns>
    public uint GetShowSubType()
    {
        Item item = DicDataManager.GetInstance().dic_Item[Id];
        return item.ShowSubType;
    }


    //按照品质排序

    public string GetSortName() {
        // Quality first, then Id, so quality 3 and Id 1001 give "3_1001".
        return m_qaulity + "_" + Id.ToString();
    }

    /// <summary>
    /// 等级拔高
    /// </summary>
    public void AddLevel()
    {
        // The level is raised before the army data refresh so the refresh sees the new level; the
        // bag is saved last.
        ++level;
        ArmyDataMgr.Instance().UpDateArmyData();
        TaskMgr.Instance().CommonTaskCheck(TaskCheckType.RoleUpGrade, 0u, 1);
        ItemDataMgr.Instance().WriteBagData();
    }

    /// <summary>
    /// 技能经验拔高
    /// </summary>
    public void AddSkillExp() {

        // The skill-use task is counted on every call, even when the skill is already at its cap.
        TaskMgr.Instance().CommonTaskCheck(TaskCheckType.UseSkill, 0u, 1);
        // From skill level 6 up, experience is pinned at 0 and the method returns without saving
        // the bag.
        if (skill_level >= 6) {
            skill_exp = 0;
            return;
        }
        ++skill_exp;
        // Example: if the threshold for level 1 is 3, the third call makes skill_exp 3, which
        // raises skill_level to 2 and resets skill_exp to 0.
        if (skill_exp >= Util.GetSkillExpByIDlevel(Id, skill_level))
        {
            ++skill_level;
            skill_exp = 0;
            CommonTip.Instance().ShowTip("技能升级", TipType.PopTip, 1.5f);
        }
        ItemDataMgr.Instance().WriteBagData();
    }

    /// <summary>
    /// 品质拔高
    /// </summary>
    public void AddQaulity()
    {
        // Quality is the key into dic_Advanced in GetAdvanceAttr, so it must stay a valid key
        // there.
        ++m_qaulity;
        ArmyDataMgr.Instance().UpDateArmyData();
    }


    /// <summary>
    /// 装备升星
    /// </summary>
    public void AddStar() { }

    //获取装备的基础属性
    public int GetAttrValueByID(uint id)
    {
        // Returns the first entry whose id matches, even if the list holds the same id more than
        // once.
        foreach (var temp in EquipAttrList)
        {
            if (temp.id == id)
            {
                return temp.attrValue;
            }
        }
        // An id that is not in the list counts as 0.
        return 0;
    }


    /// <summary>
    /// 获取原有属性值
    /// 改属性
    /// 品质加成属性
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetDevAttrValueByID(uint id)
    {
        int value = 0;
        // Refreshed from the table so the type branch below matches the item row.
        m_type = GetType();
        foreach (var temp in EquipAttrList)
        {
            if (temp.id == id)
            {
                value = temp.attrValue;
                break;
            }
        }

        // A missing or zero attribute returns 0 with no bonus applied.
        if (value != 0)
        {
            //英雄额外属性
            if (m_type == (uint)ItemType.Role)
            {
                // For roles the stored value is replaced by the quality-scaled value, not added to
                // it.
                value = GetAdvanceAttr(id);
            }
            else if (m_type == (uint)ItemType.Equip)
            {
                // Example: an equip attribute of 50 with stones worth 10 for that id gives 60.
                value += GetStoneAttr(id);
            }
        }
        return value;
    }

    /// <summary>
    /// 获取资质后的总属性
    /// 
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetAttrValueByZizhiID(uint id, uint level)
    {
        // Builds on GetDevAttrValueByID, so quality and stone bonuses are already included before
        // the level factor.
        m_type = GetType();
        float value = 0;
        int devValue = GetDevAttrValueByID(id);
        // Returns before the level tables are read, so a zero attribute needs no level row.
        if (devValue == 0)
        {
            return devValue;
        }
        // Both tables are indexed by level on every call, whatever the item type, so the level
        // must be a key in dic_HeroLevel and dic_EquipLevel.
        HeroLevel heroLevel = DicDataManager.GetInstance().dic_HeroLevel[level];
        EquipLevel equipLevel = DicDataManager.GetInstance().dic_EquipLevel[level];
        // Ids 2101 and 2102 multiply by the level column, while 2103 and 2104 add to it; any other
        // id leaves value at 0.
        switch (id)
        {
            case 2101:

                if (m_type == (uint)ItemType.Role)
                {
                    // Example: a base of 60 and a column value of 2 give 120.
                    value = devValue * heroLevel.Hp;
                }
                else if (m_type == (uint)ItemType.Equip)
                {
                    value = devValue * equipLevel.Hp;
                }
                break;
            case 2102:
                if (m_type == (uint)ItemType.Role)
                {
                    value = devValue * heroLevel.Atk;
                }
                else if (m_type == (uint)ItemType.Equip)
                {
                    value = devValue * equipLevel.Atk;
                }
                break;
            case 2103:
                if (m_type == (uint)ItemType.Role)
                {
                    value = devValue + heroLevel.Mp;
                }
                else if (m_type == (uint)ItemType.Equip)
                {
                    value = devValue + equipLevel.Mp;
                }
                break;
            case 2104:
                if (m_type == (uint)ItemType.Role)
                {
                    value = devValue + heroLevel.Speep;
                }
                else if (m_type == (uint)ItemType.Equip)
                {
                    value = devValue + equipLevel.Speep;
                }
                break;
            default:
                break;
        }
        // The float result is truncated toward zero.
        return (int)value;
    }


    //计算品质资质后的英雄属性：获得的属性*资质/100
    public int GetAdvanceAttr(uint attr) {
        // Integer math, so the percentage truncates: 150 with a factor of 120 gives 150 * 120 /
        // 100 = 180.
        int value = GetAttrValueByID(attr);
        // The quality must be a key in dic_Advanced, even when attr is none of the four scaled
        // ids.
        Advanced data = DicDataManager.GetInstance().dic_Advanced[(uint)m_qaulity];
        if (attr == 2101)
        {
            value = value * data.R_ATS / 100;
        }
        else if (attr == 2102)
        {
            value = value * data.R_AWL / 100;
        }
        else if (attr == 2103)
        {
            value = value * data.R_AZL / 100;
        }
        else if (attr == 2104)
        {
            value = value * data.R_ASD / 100;
        }
        return value;
    }

    /// <summary>
    /// 获取宝石属性加成
    /// </summary>
    /// <param name="attr"></param>
    /// <returns></returns>
    public int GetStoneAttr(uint attr) {
        return Util.GetInlayValuebyAttrID(InlayStones, attr);
    }

    /// <summary>
    /// 获取物品装备星级增加的属性值
    /// 只对装备，和英雄起作用
    /// 1计算原始属性
    /// </summary>
    /// <param name="attr"></param>
    /// <returns></returns>
    public int GetStarAttr(uint attr)
    {
        int value = 0;
        // Star 0 adds nothing; otherwise the method returns only the increase, as a percentage of
        // the raw list value.
        if (star > 0)
        {
            value = GetAttrValueByID(attr);
            RiseStar riseStarData = DicDataManager.GetInstance().dic_RiseStar[star];
            // Example: a raw value of 200 at a star row with AttrValue 15 gives 30.
            value = (riseStarData.AttrValue * value ) / 100;
        }
        return value;
    }

    /// <summary>
    /// 获取属性加成显示文本
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetShowAttrStr(uint id, float add = 0)
    {
        // The value is scaled by 1 + add and truncated, so 50 with add 0.2 shows "+60".
        return Util.GetAttrNameByID(id) + "  +" + (int)(GetDevAttrValueByID(id) * (1f+add));
    }

    /// <summary>
    /// The label comes from id minus 1000, while the value is computed with the id itself.
    /// </summary>
    public string GetShowZiZhiStr(uint id, uint level, float add = 0)
    {
        return Util.GetAttrNameByID(id - 1000) + "  +" + (int)(GetAttrValueByZizhiID(id, level) * (1 + add));
    }

    /// <summary>
    /// 是否有镶嵌宝石
    /// </summary>
    /// <returns></returns>
    public bool IsInlayStones()
    {
        // Stops at the first filled slot.
        foreach (var id in InlayStones)
        {
            if (id > 0)
            {
                return true;
            }
        }
        return false;
    }

    public void SetExplore(bool state)
    {
        is_explore = state;
    }
}
