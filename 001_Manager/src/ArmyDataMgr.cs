using System;
using System.Collections.Generic;

/// <summary>
/// The five armies. They are not saved: SetBagItemData rebuilds their slots from the bag's
/// equipped items and UpDateArmyData works out their attributes.
/// </summary>
public class ArmyDataMgr : ISingleton<ArmyDataMgr>
{
    public List<ArmyProp> ArmyList = new List<ArmyProp>();

    public ArmyDataMgr()
    {
        for (int i = 0; i < 5; i++)
        {
            ArmyList.Add(new ArmyProp((ArmyType)i));
        }
    }

    public void AddAllHpMp(uint value)
    {
        throw new NotImplementedException("area D");
    }

    public List<ArmyProp> GetArmyList()
    {
        return ArmyList;
    }

    public int GetArmyPosStarByArmyPostion(int armyType, int pos)
    {
        throw new NotImplementedException("area E");
    }

    public int GetArmyTotalFight()
    {
        int fight = 0;
        foreach (ArmyProp army in ArmyList)
        {
            fight += army.GetArmyFight();
        }
        return fight;
    }

    public int GetCanBattleArmyNum()
    {
        int num = 0;
        foreach (ArmyProp army in ArmyList)
        {
            if (army.IsHaveMainRole())
            {
                num++;
            }
        }
        return num;
    }

    public float GetUpStarAddBaseAtrr(int star)
    {
        throw new NotImplementedException("area E");
    }

    public float GetUpStarAddZiZhiAtrr(int star)
    {
        throw new NotImplementedException("area E");
    }

    public int GetZhenXingQuality()
    {
        throw new NotImplementedException("area E");
    }

    public bool IsActionZhenFa()
    {
        throw new NotImplementedException("area E");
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
        foreach (ArmyProp army in ArmyList)
        {
            army.UpdateProp();
        }
    }

    public void UseReviveHp()
    {
        throw new NotImplementedException("area I");
    }

    public void UseReviveMp()
    {
        throw new NotImplementedException("area I");
    }
}
