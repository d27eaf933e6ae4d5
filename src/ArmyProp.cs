/// <summary>
/// One army: the item ids in its nine slots (EquipPosition: heroes on the cross with the leader in
/// slot 4, equipment in the corners), the stars of its slots and the attributes worked out from
/// them by UpdateProp. Attributes go by the last two digits of their id (Util.GetAttrNameByID):
/// 1 hp, 2 attack, 3 mp, 4 speed.
/// </summary>
public class ArmyProp
{
    public const int PartCount = 9;
    public const int LeaderPart = (int)EquipPosition.Postion_Zhujiang_All;

    private static readonly int[] EquipParts = { (int)EquipPosition.Position_Wuqi_ATK, (int)EquipPosition.Postion_fangju_HP, (int)EquipPosition.Postion_Fabao_Random, (int)EquipPosition.Postion_Zuoji_SP };

    public ArmyType type;

    public uint[] EquipIDs = new uint[PartCount];

    /// <summary>The star of each slot; PostionItem shows them on the equipment slots.</summary>
    public int[] PostionStars = new int[PartCount];

    /// <summary>Current hp and mp as a share of the army's full hp and mp.</summary>
    public float HpPercent = 1f;

    public float MpPercent = 1f;

    // Indexed by the attribute's last two digits; 0 unused.
    private float[] baseAttr = new float[5];
    private float[] addAttr = new float[5];

    public ArmyProp()
    {
    }

    public ArmyProp(ArmyType armyType)
    {
        type = armyType;
    }

    public void SetArmyEquipByPart(int part, uint id)
    {
        EquipIDs[part] = id;
    }

    public uint[] GetArmyAllEquipmentID()
    {
        return EquipIDs;
    }

    /// <summary>
    /// The bag entry standing in this army's slot, or null when the slot is empty.
    /// </summary>
    public ItemInfo GetItemInfoByPart(int part)
    {
        if (EquipIDs[part] == 0)
        {
            return null;
        }
        return ISingleton<ItemDataMgr>.Instance().GetItemByPostion(PackageType.PackageType_Equip, (int)type, part);
    }

    /// <summary>An army can fight only with a hero in its leader slot.</summary>
    public bool IsHaveMainRole()
    {
        return EquipIDs[LeaderPart] != 0;
    }

    /// <summary>
    /// Base: the leader's four attributes at its level ("主将加四项属性", information 105).
    /// Added, each slot as PostionItem shows it: the front's attack, the guard's hp and the mp
    /// guard's mp less 50, at their own levels; each equipment part's first attribute times
    /// (1 + its slot's UpStar base bonus) and, with a leader, its second attribute at the leader's
    /// level times (1 + the UpStar aptitude bonus); the rank in use, AttrMin of its AttrID for every
    /// army (ArmyUI's rank tip "全军…+AttrMin"); this army's achievement hp and mp.
    /// </summary>
    public void UpdateProp()
    {
        baseAttr = new float[5];
        addAttr = new float[5];
        ItemInfo leader = GetItemInfoByPart(LeaderPart);
        if (leader != null)
        {
            for (uint id = 2101; id <= 2104; id++)
            {
                baseAttr[id % 100] = leader.GetAttrValueByZizhiID(id, leader.level);
            }
        }
        AddHeroAttr(EquipPosition.Position_Qianfeng_ATK, 2102, 0);
        AddHeroAttr(EquipPosition.Postion_Hujun_HP, 2101, 0);
        AddHeroAttr(EquipPosition.Postion_Hufa_MP, 2103, 50);

        ArmyDataMgr army = ArmyDataMgr.Instance();
        foreach (int part in EquipParts)
        {
            ItemInfo equip = GetItemInfoByPart(part);
            if (equip == null)
            {
                continue;
            }
            uint baseId = equip.EquipAttrList[0].id;
            addAttr[baseId % 100] += (int)(equip.GetDevAttrValueByID(baseId) * (1f + army.GetUpStarAddBaseAtrr(PostionStars[part])));
            if (leader != null)
            {
                uint ziZhiId = equip.EquipAttrList[1].id;
                addAttr[ziZhiId % 100] += (int)(equip.GetAttrValueByZizhiID(ziZhiId, leader.level) * (1f + army.GetUpStarAddZiZhiAtrr(PostionStars[part])));
            }
        }

        dbc.Junxian junxian = ISingleton<JunXianMgr>.Instance().GetUseJunXianData();
        if (junxian != null)
        {
            addAttr[junxian.AttrID % 100] += junxian.AttrMin;
        }
        addAttr[1] += ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos(type, 1101);
        addAttr[3] += ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos(type, 1103);
    }

    private void AddHeroAttr(EquipPosition pos, uint id, int less)
    {
        ItemInfo hero = GetItemInfoByPart((int)pos);
        if (hero != null)
        {
            addAttr[id % 100] += hero.GetAttrValueByZizhiID(id, hero.level) - less;
        }
    }

    public float GetBaseHp() { return baseAttr[1]; }

    public float GetBaseAtk() { return baseAttr[2]; }

    public float GetBaseMp() { return baseAttr[3]; }

    public float GetBaseSp() { return baseAttr[4]; }

    public float GetAddHp() { return addAttr[1]; }

    public float GetAddAtk() { return addAttr[2]; }

    public float GetAddMp() { return addAttr[3]; }

    public float GetAddSp() { return addAttr[4]; }

    public float GetHP() { return GetBaseHp() + GetAddHp(); }

    public float GetAtk() { return GetBaseAtk() + GetAddAtk(); }

    public float GetMp() { return GetBaseMp() + GetAddMp(); }

    public float GetSp() { return GetBaseSp() + GetAddSp(); }

    /// <summary>The sum of the army's four attributes; 0 without a leader.</summary>
    public int GetArmyFight()
    {
        if (!IsHaveMainRole())
        {
            return 0;
        }
        return (int)(GetHP() + GetAtk() + GetMp() + GetSp());
    }

    /// <summary>The leader's profession (the hero item's subtype).</summary>
    public uint GetSubType()
    {
        ItemInfo leader = GetItemInfoByPart(LeaderPart);
        return leader == null ? 0 : leader.GetSubType();
    }

    /// <summary>The leader's skill.</summary>
    public uint GetSkill1()
    {
        return GetHeroSkill(LeaderPart);
    }

    /// <summary>The strategist's skill.</summary>
    public uint GetSkill2()
    {
        return GetHeroSkill((int)EquipPosition.Postion_Moushi_Skill);
    }

    private uint GetHeroSkill(int part)
    {
        if (EquipIDs[part] == 0)
        {
            return 0;
        }
        return DicDataManager.GetInstance().dic_Hero[EquipIDs[part]].Skill;
    }
}
