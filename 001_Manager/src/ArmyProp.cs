/// <summary>
/// One army: the item ids in its nine slots (EquipPosition: five hero positions, 4 the leader,
/// then four equipment parts) and the attributes worked out from them by UpdateProp.
/// Attribute ids as ItemInfo uses them: 2101 hp, 2102 attack, 2103 mp, 2104 speed.
/// </summary>
public class ArmyProp
{
    public const int PartCount = 9;
    public const int LeaderPart = (int)EquipPosition.Postion_Zhujiang_All;

    public ArmyType type;

    public uint[] EquipIDs = new uint[PartCount];

    /// <summary>Current hp and mp as a share of the army's full hp and mp.</summary>
    public float HpPercent = 1f;

    public float MpPercent = 1f;

    private float baseHp, baseAtk, baseMp, baseSp;
    private float addHp, addAtk, addMp, addSp;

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
    /// Base attributes are the heroes' developed attributes (ItemInfo.GetDevAttrValueByID);
    /// added attributes come from the equipment parts and from the achievement bonus of this
    /// army's position.
    /// </summary>
    public void UpdateProp()
    {
        baseHp = baseAtk = baseMp = baseSp = 0;
        addHp = addAtk = addMp = addSp = 0;
        for (int part = 0; part < PartCount; part++)
        {
            ItemInfo info = GetItemInfoByPart(part);
            if (info == null)
            {
                continue;
            }
            if (part <= LeaderPart)
            {
                baseHp += info.GetDevAttrValueByID(2101);
                baseAtk += info.GetDevAttrValueByID(2102);
                baseMp += info.GetDevAttrValueByID(2103);
                baseSp += info.GetDevAttrValueByID(2104);
            }
            else
            {
                addHp += info.GetDevAttrValueByID(2101);
                addAtk += info.GetDevAttrValueByID(2102);
                addMp += info.GetDevAttrValueByID(2103);
                addSp += info.GetDevAttrValueByID(2104);
            }
        }
        // The achievement bonus ids are the display ids, 1000 below the attribute ids.
        addHp += ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos(type, 1101);
        addMp += ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos(type, 1103);
    }

    public float GetBaseHp() { return baseHp; }

    public float GetBaseAtk() { return baseAtk; }

    public float GetBaseMp() { return baseMp; }

    public float GetBaseSp() { return baseSp; }

    public float GetAddHp() { return addHp; }

    public float GetAddAtk() { return addAtk; }

    public float GetAddMp() { return addMp; }

    public float GetAddSp() { return addSp; }

    public float GetHP() { return baseHp + addHp; }

    public float GetAtk() { return baseAtk + addAtk; }

    public float GetMp() { return baseMp + addMp; }

    public float GetSp() { return baseSp + addSp; }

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
