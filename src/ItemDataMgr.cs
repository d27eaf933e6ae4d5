/*
 * Keeps the player's bag as one flat list of ItemInfo entries and answers lookups over it by id,
 * type, sub type, show type, package and slot position, each a linear scan in list order. AddItem,
 * RemoveItem, UseItem and the inlay methods change that list and then call WriteBagData, which
 * saves the whole manager through GameDataConfig. SetBagItemData swaps in a loaded instance and
 * passes its equipped entries to ArmyDataMgr and HouQinDataMgr. The equip and unequip methods move
 * an item between the common bag and army or HouQin slots. They do this by rewriting its
 * package_type and package_pos, updating the matching slot holder and then refreshing the affected
 * windows.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemDataMgr : ISingleton<ItemDataMgr> {

    /// <summary>
    /// Holds every owned entry, equipped or not. An equipped item stays in this list and is told
    /// apart only by package_type and package_pos. Stackable items (MaxNum nonzero) are kept once
    /// per id, because GetOverLayItemByID and GetItemNumByID read only the first match.
    /// </summary>
    public List<ItemInfo> Itemlist = new List<ItemInfo>();

    /// <summary>
    /// Builds a new list of every entry with this id, so several unstacked copies of one item all
    /// come back. The list is empty when none match.
    /// </summary>
    public List<ItemInfo> GetItemListByID(uint id) {
        List<ItemInfo> returnList = new List<ItemInfo>();
        foreach (ItemInfo info in Itemlist) {
            if (id == info.Id) {
                returnList.Add(info);
            }
        }
        return returnList;
    }

    public List<ItemInfo> GetItemListByID(uint id, PackageType type) {
        List<ItemInfo> returnList = new List<ItemInfo>();
        foreach (ItemInfo info in Itemlist) {
            if (id == info.Id && (uint)type == info.GetType()) {
                returnList.Add(info);
            }
        }
        return returnList;
    }

    /// <summary>
    /// Finds the entry in slot (posX, posY) of the given package, or returns null. For army and
    /// HouQin packages, x picks the holder in the army or HouQin list and y the part, as RemoveItem
    /// shows.
    /// </summary>
    public ItemInfo GetItemByPostion(PackageType package, int posX, int posY) {
        foreach (ItemInfo info in Itemlist) {
            if (info.package_type == package && info.package_pos.x == posX && info.package_pos.y == posY) {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first entry with this id, or null. For stackable items that single entry carries
    /// the whole count, which AddItem, UseItem and the inlay methods rely on.
    /// </summary>
    public ItemInfo GetOverLayItemByID(uint id) {
        foreach (ItemInfo info in Itemlist) {
            if (info.Id == id) {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads num from the first matching entry only, and returns 0 when there is none.
    /// </summary>
    public int GetItemNumByID(uint id) {
        foreach (ItemInfo info in Itemlist) {
            if (info.Id == id) {
                return info.num;
            }
        }
        return 0;
    }

    /// <summary>
    /// Counts matching entries rather than summing their num, so one stack of 10 counts as 1.
    /// </summary>
    public int GetItemNumByType(ItemType type) {
        int returnNum = 0;
        foreach (ItemInfo info in Itemlist) {
            if ((uint)type == info.GetType()) {
                returnNum++;
            }
        }
        return returnNum;
    }

    public List<ItemInfo> GetItemListByType(ItemType type) {
        List<ItemInfo> returnList = new List<ItemInfo>();
        foreach (ItemInfo info in Itemlist) {
            if ((uint)type == info.GetType()) {
                returnList.Add(info);
            }
        }
        return returnList;
    }

    public List<ItemInfo> GetItemListByType(ItemType type, PackageType package) {
        List<ItemInfo> returnList = new List<ItemInfo>();
        foreach (ItemInfo info in Itemlist) {
            if ((uint)type == info.GetType() && package == info.package_type) {
                returnList.Add(info);
            }
        }
        return returnList;
    }

    public List<ItemInfo> GetItemListByType(ItemType type, PackageType package, uint sub){
        List<ItemInfo> returnList = new List<ItemInfo>();
        foreach (ItemInfo info in Itemlist) {

            // A sub of 0 drops the sub-type test, which makes this behave like the
            // type-and-package overload. Any other value must also equal GetSubType().
            if (sub == 0) {
                if ((uint)type == info.GetType() && package == info.package_type) {
                    returnList.Add(info);
                }

            }
            else
            {
                if ((uint)type == info.GetType() && package == info.package_type && sub == info.GetSubType())
                {
                    returnList.Add(info);
                }

            }
        }
        return returnList;
    }

    /// <summary>
    /// Matches item type and show type only; package is not checked.
    /// </summary>
    public List<ItemInfo> GetItemListByShowType(ItemType type ,uint showtype)
    {
        List<ItemInfo> returnList = new List<ItemInfo>();
        foreach (ItemInfo info in Itemlist)
        {
            if ((uint)type == info.GetType() && showtype == info.GetShowType())
            {
                returnList.Add(info);
            }
        }
        return returnList;
    }

    /// <summary>
    /// Unlike the overload above, sub is always compared, so 0 matches only sub type 0. An omitted
    /// package means PackageType value 0.
    /// </summary>
    public List<ItemInfo> GetItemListByType(ItemType type, uint sub, PackageType package = 0) {
        List<ItemInfo> returnList = new List<ItemInfo>();
        foreach (ItemInfo info in Itemlist) {
            if ((uint)type == info.GetType() &&  sub == info.GetSubType() && package == info.package_type) {
                returnList.Add(info);
            }
        }
        return returnList;
    }

    /// <summary>
    /// Returns the live list, not a copy, so a caller that adds or removes entries changes the bag
    /// directly, without saving.
    /// </summary>
    public List<ItemInfo> GetItemList() {
        return Itemlist;
    }

    /// <summary>
    /// Routes a new item by kind. Type 0 is credited as money of its sub type and never enters the
    /// bag. Items with MaxNum 0 get one entry each, and stackable items merge into the existing
    /// entry's num. Afterwards it may show a gain tip, registers equipment, roles and type 6 with
    /// IllstratedDataMgr, and saves.
    /// </summary>
    public void AddItem(ItemInfo info, bool show = true, bool showRole = true) {
        if (showRole) {
            MusicManager.Instance.Play(506);
        }
        dbc.Item itemData = DicDataManager.GetInstance().GetItemDataByID(info.Id);
        // Money returns here, so no tip, illustration entry or save follows.
        if (info.GetType() == 0) {
            ISingleton<GameDataMgr>.Instance().AddMoneyByType((MoneyType)info.GetSubType(), info.num);
            return;
        }

        if(itemData.MaxNum == 0) {
            if(info.GetType() == (uint)ItemType.Role) {
                if (showRole) {
                    // The role tip is shown before the duplicate check, so it also appears for a
                    // role already owned.
                    TipsManager.GetInstance().LoadGetRoleTips(info.Id);
                }
                // A role already in the bag is not added twice. It becomes 10 of item id + 20000
                // through GMGetItem with no tip; for example, role 42101 gives 10 of item 62101.
                // The JunXian unlock runs only for newly gained roles.
                if (GetOverLayItemByID(info.Id) == null) {
                    Itemlist.Add(info);
                    ISingleton<JunXianMgr>.Instance().UnLockJunXian();

                    if (showRole) {
                        MusicManager.Instance.Play(503);
                    }
                }
                else {
                    GMGetItem(info.Id + 20000, 10, false);
                }
            }
            else {
                Itemlist.Add(info);
            }
        }
        else {
            // When a stack exists, only its num grows and the incoming object is dropped, so
            // callers must not treat info as the bag entry in that case.
            ItemInfo addItemInfo = GetOverLayItemByID(info.Id);
            if (addItemInfo != null) {
                addItemInfo.num = addItemInfo.num + info.num;
            }
            else {
                Itemlist.Add(info);                
            }
        }
        // The tip shows info.num, the amount just added, not the new stack total.
        if (show) {
            ISingleton<CommonTip>.Instance().ShowTipsById(102,
            Util.SetTextColor("【" + itemData.Name + "】", Util.GetQualityColor(itemData.Quality))
            + "x" + info.num);
        }
        if(info.GetType() == (uint)ItemType.Equip || info.GetType() == (uint)ItemType.Role || info.GetType() == 6) {
            ISingleton<IllstratedDataMgr>.Instance().AddItem(info.Id);
        }
        WriteBagData();
    }

    public void RemoveItem(ItemInfo info) {              
        // Every nonzero inlay slot goes back to the bag with a tip through unInlayItem, each of
        // which also saves.
        uint[] items = info.InlayStones;
        for(int i = 0; i < items.Length; i++) {
            if(items[i] >0) {
                unInlayItem(info, items[i], i, true);
            }
        }
        // The holder slot is cleared using package_pos, which must still point at the item's
        // current slot.
        if (info.package_type == PackageType.PackageType_Equip) {
            ArmyDataMgr.Instance().GetArmyList()[info.package_pos.x].SetArmyEquipByPart(info.package_pos.y, 0);            
        }
        else if(info.package_type == PackageType.PackageType_HouQin) {
            HouQinDataMgr.Instance().GetHouQinList()[info.package_pos.x].SetEquipByPart(info.package_pos.y, 0);
        }
        if(Itemlist.Contains(info)) {
            Itemlist.Remove(info);
        }
        WriteBagData();
    }

    /// <summary>
    /// Subtracts num from the first entry with this id and removes it at zero or below. The save
    /// and the UseProp task check run even when no entry exists.
    /// </summary>
    public void UseItem(uint id, int num) {       
        ItemInfo itemInfo = GetOverLayItemByID(id);
        if (itemInfo != null) {
            itemInfo.num = itemInfo.num - num;
            if(itemInfo.num <= 0) {
                Itemlist.Remove(itemInfo);
            }
        }
        WriteBagData();
        ISingleton<TaskMgr>.Instance().CommonTaskCheck(TaskCheckType.UseProp, id, num);
    }

    public void WriteBagData() {
        // Always saves the singleton instance rather than this, so after SetBagItemData swaps
        // instances the new one is written.
        ISingleton<GameDataConfig>.Instance().WriteBagData(ISingleton<ItemDataMgr>.instance);
    }

    /// <summary>
    /// Replaces the singleton with a loaded instance and seeds an empty bag through GMMainRole,
    /// which also saves. Each equipped entry is then registered with its army or HouQin holder, and
    /// army totals are recomputed only after every slot is filled.
    /// </summary>
    public void SetBagItemData(ItemDataMgr data) {
        ISingleton<ItemDataMgr>.instance = data;
        if(ISingleton<ItemDataMgr>.instance.Itemlist.Count == 0) {
            ISingleton<ItemDataMgr>.instance.GMMainRole();
        }
        foreach(ItemInfo info in ISingleton<ItemDataMgr>.instance.Itemlist) {
            if (info.package_type == PackageType.PackageType_Equip) {
                ArmyDataMgr.Instance().SetArmyData(info);
            }
            else if(info.package_type == PackageType.PackageType_HouQin) {
                HouQinDataMgr.Instance().SetHouQinData(info);
            }
            if (info.GetType() == (uint)ItemType.Role) {
                // Role base stats come from the Hero table instead of the save. A role id missing
                // from dic_Hero throws KeyNotFoundException, and EquipAttrList needs at least four
                // entries.
                dbc.Hero hero = DicDataManager.GetInstance().dic_Hero[info.Id];
                info.EquipAttrList[0].attrValue = hero.BaseValue1;
                info.EquipAttrList[1].attrValue = hero.BaseValue2;
                info.EquipAttrList[2].attrValue = hero.BaseValue3;
                info.EquipAttrList[3].attrValue = hero.BaseValue4;
            }
        }
        ArmyDataMgr.Instance().UpDateArmyData();
    }

    /// <summary>
    /// Appends one entry with count 1 for every table item whose Type is nonzero, on top of
    /// whatever the bag already holds, and does not save.
    /// </summary>
    public void ParseAllItemData() {
        Dictionary<uint, dbc.Item> ItemDataDic = DicDataManager.GetInstance().dic_Item;
        foreach (var item in ItemDataDic) {            
            if (item.Value.Type != 0) {
                ItemInfo newItem = new ItemInfo(item.Value, 1);
                Itemlist.Add(newItem);
            }        
        }
    }

    /// <summary>
    /// Items with MaxNum 0 are added by one AddItem call per copy, so num 3 gives three entries and
    /// three tips; stackable items arrive as one entry of num. tips controls only the gain tip; the
    /// role sound and tip still run.
    /// </summary>
    public void GMGetItem(uint id, int num, bool tips = true) {
        dbc.Item itemData = DicDataManager.GetInstance().dic_Item[id];
        if(itemData.MaxNum == 0) {
            for(int i = 0; i < num; i++) {
                ItemInfo info = new ItemInfo(itemData, 1);
                AddItem(info, tips);
            }
            
        }
        else {
            ItemInfo info = new ItemInfo(itemData, num);
            AddItem(info, tips);
        }        
    }

    /// <summary>
    /// Seeds the bag with table item 42101 in army 0's leader part, without tip or sound. No army
    /// slot is set here; SetBagItemData's loop, which runs right after this call, links it through
    /// SetArmyData.
    /// </summary>
    public void GMMainRole() {
        dbc.Item itemData = DicDataManager.GetInstance().dic_Item[42101];
        ItemInfo info = new ItemInfo(itemData, 1);
        info.package_type = PackageType.PackageType_Equip;
        info.package_pos.x = 0;
        info.package_pos.y = ArmyProp.LeaderPart;
        AddItem(info, false, false);
    }

    public void ChangeItemCount() {
    }


    /// <summary>
    /// Moves common into army x, part y, after clearing its current army or HouQin slot. If common
    /// holds a leader part, only one army can battle and y is not a leader part, a tip is shown and
    /// nothing changes. equip, the item now in the target slot, is only marked common because the
    /// slot is then overwritten with common.Id.
    /// </summary>
    public void ArmyEquipItem(ItemInfo common,int x, int y, ItemInfo equip = null) {
        int previous = ArmyDataMgr.Instance().GetArmyTotalFight();
        //装备前将其他人装备下来
        if (common.package_type == PackageType.PackageType_Equip) {
            if (common.package_pos.y == ArmyProp.LeaderPart && ArmyDataMgr.Instance().GetCanBattleArmyNum() == 1 && y != ArmyProp.LeaderPart) {
                ISingleton<CommonTip>.Instance().ShowTip("不能移除最后一个主将", TipType.PopTip);
                return;
            }

            ArmyDataMgr.Instance().GetArmyList()[common.package_pos.x].SetArmyEquipByPart(common.package_pos.y, 0);
        }
        else if (common.package_type == PackageType.PackageType_HouQin) {
            HouQinDataMgr.Instance().GetHouQinList()[common.package_pos.x].SetEquipByPart(common.package_pos.y, 0);
        }
        // Position is rewritten only after the old slot is cleared, because clearing reads the old
        // position.
        common.package_type = PackageType.PackageType_Equip;
        common.package_pos.x = x;
        common.package_pos.y = y;

        if (equip != null) {
            equip.package_type = PackageType.PackageType_Common;
        }
        
        ArmyDataMgr.Instance().GetArmyList()[x].SetArmyEquipByPart(y, common.Id);
        WriteBagData();
        ArmyDataMgr.Instance().UpDateArmyData();
        // Only the window currently shown, out of these three, receives the refresh.
        if(UIManager.Instance.CurShowWnd.wndID == WindowID.ArmyUI) {
            UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, x);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.SelectEquipUI) {
            UIManager.Instance.SendMsg(WindowID.SelectEquipUI, WindowMsgID.UpdateItemUI, 0);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.SelectRoleUI) {
            UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.UpdateItemUI, 0);
        }
        // Fight power read before and after the move feeds the change tip.
        int later = ArmyDataMgr.Instance().GetArmyTotalFight();
        ISingleton<CommonTip>.Instance().ShowFight(previous, later);
    }

    public void ArmyUnEquipItem(ItemInfo equip) {
        int previous = ArmyDataMgr.Instance().GetArmyTotalFight();
        // The last-leader guard applies only to army index x below 5. package_pos is left
        // unchanged and is reused below to clear the slot and address the refresh.
        if (equip.package_pos.x < 5 && equip.package_pos.y == ArmyProp.LeaderPart && ArmyDataMgr.Instance().GetCanBattleArmyNum() == 1) {
            ISingleton<CommonTip>.Instance().ShowTip("不能移除最后一个主将", TipType.PopTip);
            return;
        }
        equip.package_type = PackageType.PackageType_Common;
        ArmyDataMgr.Instance().GetArmyList()[equip.package_pos.x].SetArmyEquipByPart(equip.package_pos.y, 0);
        WriteBagData();
        ArmyDataMgr.Instance().UpDateArmyData();
        UIManager.Instance.SendMsg(WindowID.ArmyUI, WindowMsgID.UpdateItemUI, equip.package_pos.x);
        UIManager.Instance.SendMsg(WindowID.SelectEquipUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        int later = ArmyDataMgr.Instance().GetArmyTotalFight();
        ISingleton<CommonTip>.Instance().ShowFight(previous, later);
    }

    /// <summary>
    /// Like ArmyEquipItem, but an army leader is refused whenever only one army can battle,
    /// whatever the target part. Army data is recomputed only when the item left an army, and no
    /// fight-power tip is shown.
    /// </summary>
    public void HouQinEquipItem(ItemInfo common, int x, int y, ItemInfo equip = null) {
        if (common.package_type == PackageType.PackageType_Equip) {
            if (common.package_pos.y == ArmyProp.LeaderPart && ArmyDataMgr.Instance().GetCanBattleArmyNum() == 1) {
                ISingleton<CommonTip>.Instance().ShowTip("不能移除最后一个主将", TipType.PopTip);
                return;
            }
            ArmyDataMgr.Instance().GetArmyList()[common.package_pos.x].SetArmyEquipByPart(common.package_pos.y, 0);
            ArmyDataMgr.Instance().UpDateArmyData();

        }
        else if(common.package_type == PackageType.PackageType_HouQin) {
            HouQinDataMgr.Instance().GetHouQinList()[common.package_pos.x].SetEquipByPart(common.package_pos.y, 0);            
        }
        common.package_type = PackageType.PackageType_HouQin;
        common.package_pos.x = x;
        common.package_pos.y = y;

        if (equip != null) {
            equip.package_type = PackageType.PackageType_Common;
        }

        HouQinDataMgr.Instance().GetHouQinList()[x].SetEquipByPart(y, common.Id);
        WriteBagData();
        if(UIManager.Instance.CurShowWnd.wndID == WindowID.StrategyUI) {
            UIManager.Instance.SendMsg(WindowID.StrategyUI, WindowMsgID.UpdateItemUI, 0);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.SelectRoleUI) {
            UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.UpdateItemUI, 0);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.TrainUI) {
            UIManager.Instance.SendMsg(WindowID.TrainUI, WindowMsgID.UpdateItemUI, 0);
        }
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.TreasureInfoUI) {
            UIManager.Instance.SendMsg(WindowID.TreasureInfoUI, WindowMsgID.UpdateItemUI, 0);
        }
        
    }

    /// <summary>
    /// Has no guard. It marks the item common, clears its HouQin slot and notifies all four windows
    /// whichever is shown.
    /// </summary>
    public void HouQinUnEquipItem(ItemInfo equip) {
        equip.package_type = PackageType.PackageType_Common;
        HouQinDataMgr.Instance().GetHouQinList()[equip.package_pos.x].SetEquipByPart(equip.package_pos.y, 0);
        WriteBagData();
        UIManager.Instance.SendMsg(WindowID.StrategyUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        UIManager.Instance.SendMsg(WindowID.SelectRoleUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        UIManager.Instance.SendMsg(WindowID.TrainUI, WindowMsgID.ArmyUnEquipCallBack, 0);
        UIManager.Instance.SendMsg(WindowID.TreasureInfoUI, WindowMsgID.ArmyUnEquipCallBack, 0);
    }

    /// <summary>
    /// stoneId is the stone being inlaid at pos; oldStoneId, if nonzero, is the stone it replaces and is
    /// returned to the bag.
    /// </summary>
    public void InlayItem(ItemInfo baseInfo, uint stoneId, int pos, uint oldStoneId = 0) {
        // Takes one stone from its stack, removing the entry at zero, and writes its id into slot
        // pos.
        ItemInfo stoneInfo = GetOverLayItemByID(stoneId);
        if (stoneInfo != null) {
            baseInfo.InlayStones[pos] = stoneId;
            stoneInfo.num--;
            if (stoneInfo.num <= 0) {
                Itemlist.Remove(stoneInfo);
            }
        }

        // The replaced stone adds one to its stack, or becomes a new count-1 entry built from
        // table data when none is left.
        if(oldStoneId != 0) {
            ItemInfo oldStoneInfo = GetOverLayItemByID(oldStoneId);
            if(oldStoneInfo != null) {
                oldStoneInfo.num++;
            }
            else {
                dbc.Item itemData = DicDataManager.GetInstance().GetItemDataByID(oldStoneId);
                ItemInfo newItem = new ItemInfo(itemData, 1);
                Itemlist.Add(newItem);
            }
        }
        WriteBagData();
    }

    /// <summary>
    /// Returns one stone to the bag, either onto its stack or as a new entry, then zeroes slot pos
    /// and saves. Unlike AddItem there is no illustration or sound step.
    /// </summary>
    public void unInlayItem(ItemInfo baseInfo, uint id, int pos, bool show = false) {
        ItemInfo overInfo = GetOverLayItemByID(id);        
        dbc.Item itemData = DicDataManager.GetInstance().GetItemDataByID(id);
        if (overInfo != null) {
            overInfo.num++;
        }
        else if(itemData != null) {            
            ItemInfo newItem = new ItemInfo(itemData, 1);
            Itemlist.Add(newItem);
        }

        baseInfo.InlayStones[pos] = 0;
        if (show) {
            ISingleton<CommonTip>.Instance().ShowTipsById(102,
            Util.SetTextColor("【" + itemData.Name + "】", Util.GetQualityColor(itemData.Quality))
            + "x" + 1);
        }
        WriteBagData();
    }

}
