using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One bag entry: a stack for stackable items or a single copy otherwise, with its slot, star and
/// inlay state.
/// </summary>
public class ItemInfo {
    public PackagePostion package_pos = new PackagePostion();
    public PackageType package_type = PackageType.PackageType_Common;
    public int num = 0;
    public uint Id;
    public bool isNew = true;
    private dbc.Item item;
    public uint star;
    public uint[] InlayStones;
    public uint exp;
    public uint lv;
    public uint skill1lv;
    public uint skill2lv;
    public uint skill3lv;
    public uint weaponlv;

    private List<ItemAttr> equipAttrList;

    /// <summary>
    /// Type 4 (heroes) start at star 1; only type 1 items roll equipment attributes, so
    /// equipAttrList is null for every other type.
    /// </summary>
    public ItemInfo(dbc.Item data, int n = 1) {
        item = data;
        num = n;
        InlayStones = new uint[item.InlayNum];
        Id = item.ID;
        if (GetType() == 4) {
            star = 1;

        }
        //初始化装备属性
        if(item.Type == 1) {
            initAttr();
        }
    }

    /// <summary>
    /// Builds a new list on each read, so edits to the returned entries are lost; reading it on a
    /// type that never ran initAttr throws once a listed subtype is hit.
    /// </summary>
    public List<ItemAttr> EquipAttrList {
        get {
            List<ItemAttr> list = new List<ItemAttr>();

            // Subtypes not listed return an empty list, so callers indexing [0] and [1] need
            // subtype 1, 2 or 3.
            switch(GetSubType())
            {
                case 1:
                    //所有装备编号小于20000
                    if (Id < 20000)
                    {
                        //武器
                        list.Add(new ItemAttr() { id = (uint)AttrType.MinAttack, attrValue = (int)equipAttrList[0].attrValue });
                        list.Add(new ItemAttr() { id = (uint)AttrType.MaxAttack, attrValue = (int)equipAttrList[1].attrValue });
                    }
                    break;

                case 2:
                    if (Id < 20000)
                    {
                        //防具
                        list.Add(new ItemAttr() { id = (uint)AttrType.Defence, attrValue = (int)equipAttrList[0].attrValue });
                        list.Add(new ItemAttr() { id = (uint)AttrType.Hp, attrValue = (int)equipAttrList[1].attrValue });
                    }
                    break;
                case 3:
                    //兵法
                    list.Add(new ItemAttr() { id = (uint)AttrType.MinAttackAdd, attrValue = (int)equipAttrList[0].attrValue });
                    list.Add(new ItemAttr() { id = (uint)AttrType.MaxAttackAdd, attrValue = (int)equipAttrList[1].attrValue });
                    break;

            }
            return list;
        }
    }

    /// <summary>
    /// Always three slots; the third carries 0 and unmatched subtypes leave all three null.
    /// </summary>
    public ItemAttr[] GetFormationEquipAttr() {
        ItemAttr[] list = new ItemAttr[3];
        switch (GetSubType()) {
            case 1:
                //所有装备编号小于20000
                if (Id < 20000) {
                    //武器
                    list[0] = new ItemAttr() { id = (uint)AttrType.MinAttack, attrValue = (int)equipAttrList[0].attrValue };
                    list[1] = new ItemAttr() { id = (uint)AttrType.MaxAttack, attrValue = (int)equipAttrList[1].attrValue };
                    list[2] = new ItemAttr() { id = (uint)AttrType.MaxAttack, attrValue = 0 };
                }
                break;

            case 2:
                if (Id < 20000) {
                    //防具
                    list[0] = new ItemAttr() { id = (uint)AttrType.Defence, attrValue = (int)equipAttrList[0].attrValue};
                    list[1] = new ItemAttr() { id = (uint)AttrType.Hp, attrValue = (int)equipAttrList[1].attrValue };
                    list[2] = new ItemAttr() { id = (uint)AttrType.Hp, attrValue = 0 };
                }
                break;
            case 3:
                //兵法
                list[0] = new ItemAttr() { id = (uint)AttrType.MinAttack, attrValue = (int)equipAttrList[0].attrValue };
                list[1] = new ItemAttr() { id = (uint)AttrType.MinAttack, attrValue = (int)equipAttrList[1].attrValue };
                list[2] = new ItemAttr() { id = (uint)AttrType.MaxAttack, attrValue = 0 };
                break;

        }
        return list;
    }


    /// <summary>
    /// Sum of base, stage, rise-star (only when star &gt; 0) and inlay values for one attribute.
    /// </summary>
    public int GetAttrValueByID(uint idx) {
        int temp = 0;
        ItemAttr attr = EquipAttrList.Find(p => p.id == idx);
        if (attr != null) {
            temp += attr.attrValue;
        }
        attr = Util.FindStageAttrList(Id, idx);
        if (attr != null) {
            temp += attr.attrValue;
        }
        if (star > 0) {
            attr = Util.GetRiseStarAttr(Id, idx, star);
            if (attr != null) {
                temp += attr.attrValue;
            }
        }

        temp += Util.GetInlayValuebyAttrID(InlayStones, idx);

        return temp;
    }

    /// <summary>
    /// Base value only, without stage, star or inlay bonuses.
    /// </summary>
    public int GetDevAttrValueByID(uint idx)
    {
        int temp = 0;
        ItemAttr attr = EquipAttrList.Find(p => p.id == idx);
        if (attr != null)
        {
            temp += attr.attrValue;
        }

        return temp;
    }

    public uint GetType() {
        return item.Type;
    }

    public uint GetSubType() {
        return item.SubType;
    }

    public uint GetMaxNum() {
        return item.MaxNum;
    }

    public uint GetRArmyID()
    {
        return item.ReplaceArmy;
    }

    /// <summary>
    /// 物品展示品质	
    /// </summary>
    /// <returns></returns>
    public uint GetShowType() {
        return item.ShowQuality;
    }

    public uint GetCardDropArea()
    {
        return item.CardDropArea;
    }

    /// <summary>
    /// Attribute 0 rolls uniformly in [AttrMin, AttrMax]; the +1 makes the upper bound inclusive,
    /// as Random.Range on ints excludes max. Attribute 1 is fixed at BaseValue.
    /// </summary>
    void initAttr() {
        equipAttrList = new List<ItemAttr>();

        dbc.Equip data = DicDataManager.GetInstance().dic_Equip[item.ID];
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
            newAttr.attrValue = Random.Range(attrMin[i], attrMax[i] + 1);
            equipAttrList.Add(newAttr);
        }
    }
}

public class ItemAttr {
    public uint id;
    public int attrValue;
}

public class PackagePostion {
    public int x = 0;
    public int y = 0;
}
