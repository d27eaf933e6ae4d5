using System;
using System.Collections.Generic;

/// <summary>
/// The five armies and, sixth (Army_Leader), the strategist who leads them all from its slot 4
/// (LeaderItem, ItemDataMgr's x == 5). SetBagItemData rebuilds their slots from the bag's equipped
/// items and UpDateArmyData works out the five armies' attributes.
/// </summary>
public class ArmyDataMgr : ISingleton<ArmyDataMgr>
{
    public List<ArmyProp> ArmyList = new List<ArmyProp>();

    public ArmyDataMgr()
    {
        for (int i = 0; i <= (int)ArmyType.Army_Leader; i++)
        {
            ArmyList.Add(new ArmyProp((ArmyType)i));
        }
    }

    /// <summary>
    /// Restores value percent of full hp and mp to every army, up to full.
    /// </summary>
    public void AddAllHpMp(uint value)
    {
        foreach (ArmyProp army in ArmyList)
        {
            army.HpPercent = Math.Min(1f, army.HpPercent + value / 100f);
            army.MpPercent = Math.Min(1f, army.MpPercent + value / 100f);
        }
    }

    public List<ArmyProp> GetArmyList()
    {
        return ArmyList;
    }

    public int GetArmyPosStarByArmyPostion(int armyType, int pos)
    {
        return ArmyList[armyType].PostionStars[pos];
    }

    /// <summary>The fight of the five armies (the strategist does not fight).</summary>
    public int GetArmyTotalFight()
    {
        int fight = 0;
        for (int i = 0; i < (int)ArmyType.Army_Leader; i++)
        {
            fight += ArmyList[i].GetArmyFight();
        }
        return fight;
    }

    /// <summary>How many of the five armies have a leader.</summary>
    public int GetCanBattleArmyNum()
    {
        int num = 0;
        for (int i = 0; i < (int)ArmyType.Army_Leader; i++)
        {
            if (ArmyList[i].IsHaveMainRole())
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>A slot's star raises its equipment's first attribute by this share (UpStar BaseAttr, percent).</summary>
    public float GetUpStarAddBaseAtrr(int star)
    {
        return DicDataManager.GetInstance().dic_UpStar[star].BaseAttr / 100f;
    }

    /// <summary>A slot's star raises its equipment's aptitude attribute by this share (UpStar ZiZhiAttr, percent).</summary>
    public float GetUpStarAddZiZhiAtrr(int star)
    {
        return DicDataManager.GetInstance().dic_UpStar[star].ZiZhiAttr / 100f;
    }

    /// <summary>
    /// The formation's quality is the strategist's, as hero tips show a formation at the hero's
    /// quality (1 white .. 6 red, one Formation value each).
    /// </summary>
    public int GetZhenXingQuality()
    {
        return ArmyList[(int)ArmyType.Army_Leader].GetItemInfoByPart(ArmyProp.LeaderPart).m_qaulity;
    }

    /// <summary>
    /// The strategist's formation (阵法) arranges the whole army, so the plainest rule is that it
    /// takes effect once all five armies have a leader; LeaderItem shows ZhenXingDec until then.
    /// </summary>
    public bool IsActionZhenFa()
    {
        return GetCanBattleArmyNum() == (int)ArmyType.Army_Leader;
    }

    public void SetArmyData(ArmyDataMgr data)
    {
        ISingleton<ArmyDataMgr>.instance = data;
    }

    public void SetArmyData(ItemInfo info)
    {
        ArmyList[info.package_pos.x].SetArmyEquipByPart(info.package_pos.y, info.Id);
    }

    public void UpDateArmyData()
    {
        for (int i = 0; i < (int)ArmyType.Army_Leader; i++)
        {
            ArmyList[i].UpdateProp();
        }
    }

    /// <summary>The map skill: every army's hp is full again.</summary>
    public void UseReviveHp()
    {
        foreach (ArmyProp army in ArmyList)
        {
            army.HpPercent = 1f;
        }
        ISingleton<CommonTip>.Instance().ShowTip("部队兵力已恢复");
    }

    /// <summary>The map skill: every army's mp is full again.</summary>
    public void UseReviveMp()
    {
        foreach (ArmyProp army in ArmyList)
        {
            army.MpPercent = 1f;
        }
        ISingleton<CommonTip>.Instance().ShowTip("部队法力已恢复");
    }
}
