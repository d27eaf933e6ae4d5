/*
 * Extends ItemInfo with progression counters, table accessors and attribute setup. It also
 * declares the ItemAttr id-value pair and the PackagePostion slot used as package_pos. initAttr
 * rolls an equipment's two attributes from its Equip table row, and GetFormationEquipAttr maps
 * those two values onto fixed attribute types by sub type.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ItemInfo {
    public bool isNew = true;
    public uint exp;
    public uint lv;
    public uint skill1lv;
    public uint skill2lv;
    public uint skill3lv;
    public uint weaponlv;

    /// <summary>
    /// Always returns three slots, the third a zero-valued copy of the second type. Sub types other
    /// than 1 to 3, and sub types 1 and 2 with Id 20000 or more, leave all three null, so callers
    /// must handle nulls.
    /// </summary>
    public ItemAttr[] GetFormationEquipAttr() {
        ItemAttr[] list = new ItemAttr[3];
        switch (GetSubType()) {
            case 1:
                //所有装备编号小于20000
                if (Id < 20000) {
                    //武器
                    list[0] = new ItemAttr() { id = (uint)AttrType.MinAttack, attrValue = EquipAttrList[0].attrValue };
                    list[1] = new ItemAttr() { id = (uint)AttrType.MaxAttack, attrValue = EquipAttrList[1].attrValue };
                    list[2] = new ItemAttr() { id = (uint)AttrType.MaxAttack, attrValue = 0 };
                }
                break;

            case 2:
                if (Id < 20000) {
                    //防具
                    list[0] = new ItemAttr() { id = (uint)AttrType.Defence, attrValue = EquipAttrList[0].attrValue};
                    list[1] = new ItemAttr() { id = (uint)AttrType.Hp, attrValue = EquipAttrList[1].attrValue };
                    list[2] = new ItemAttr() { id = (uint)AttrType.Hp, attrValue = 0 };
                }
                break;
            case 3:
                //兵法
                list[0] = new ItemAttr() { id = (uint)AttrType.MinAttack, attrValue = EquipAttrList[0].attrValue };
                list[1] = new ItemAttr() { id = (uint)AttrType.MaxAttack, attrValue = EquipAttrList[1].attrValue };
                list[2] = new ItemAttr() { id = (uint)AttrType.MaxAttack, attrValue = 0 };
                break;

        }
        return list;
    }


    public uint GetMaxNum() {
        return itemData.MaxNum;
    }

    public uint GetRArmyID()
    {
        return itemData.ReplaceArmy;
    }

    public uint GetCardDropArea()
    {
        return itemData.CardDropArea;
    }

    /// <summary>
    /// Replaces EquipAttrList with exactly two entries. Index 0 uses AttrID within AttrMin to
    /// AttrMax, and index 1 uses BaseID at the fixed BaseValue.
    /// </summary>
    void initAttr() {
        EquipAttrList = new List<ItemAttr>();

        dbc.Equip data = DicDataManager.GetInstance().dic_Equip[itemData.ID];
        int[] attrMax = new int[2];
        int[] attrMin = new int[2];
        attrMax[0] = data.AttrMax;
        attrMin[0] = data.AttrMin;

        attrMax[1] = data.BaseValue;
        attrMin[1] = data.BaseValue;
        for (int i = 0; i < 2; i++) {
            ItemAttr newAttr = new ItemAttr();
            if (i == 0) {
                newAttr.id = data.AttrID;
            }
            else {
                newAttr.id = data.BaseID;
            }
            // Unity's integer Random.Range excludes the upper bound, hence the +1; min 10 and max
            // 15 yields 10 to 15 inclusive.
            newAttr.attrValue = Random.Range(attrMin[i], attrMax[i] + 1);
            EquipAttrList.Add(newAttr);
        }
    }
}

public class ItemAttr {
    public uint id;
    public int attrValue;
}

/// <summary>
/// x and y start at 0. For army and HouQin packages x selects the holder and y the part.
/// </summary>
public class PackagePostion {
    public int x = 0;
    public int y = 0;
}
