using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The picker of an army slot (both UI rows 26 and 27 load it): PostionItem and LeaderItem send it
/// the slot (ArmyShowSelectUI), it lists the items that fit, and a tapped one shows its tips with
/// the op button that puts it there.
/// </summary>
public class SelectEquipUI : UIWndBase
{
    public GameObject Itemobj;
    public GameObject ItemPanel;
    public ItemOpTips EquipTips;
    public ItemOpTips RoleTips;

    private SelectEquip mSelect;
    private List<ItemUI> itemPool = new List<ItemUI>();

    // The equipment sub type of each equipment slot: weapon 1, armour 2, 法宝 3, mount 4; the
    // other slots take heroes.
    private static readonly Dictionary<int, uint> EquipSubTypes = new Dictionary<int, uint>
    {
        { (int)EquipPosition.Position_Wuqi_ATK, 1 }, { (int)EquipPosition.Postion_fangju_HP, 2 },
        { (int)EquipPosition.Postion_Fabao_Random, 3 }, { (int)EquipPosition.Postion_Zuoji_SP, 4 },
    };

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.ArmyShowSelectUI)
        {
            mSelect = (SelectEquip)param;
            UpdateList();
        }
        else if (msgId == WindowMsgID.UpdateItemUI || msgId == WindowMsgID.ArmyUnEquipCallBack)
        {
            UpdateList();
        }
    }

    /// <summary>
    /// The common bag's equipment of the slot's sub type, or the heroes of every package (placed
    /// ones too, so a leader can move).
    /// </summary>
    private void UpdateList()
    {
        uint sub;
        List<ItemInfo> list = EquipSubTypes.TryGetValue(mSelect.pos_y, out sub)
            ? ItemDataMgr.Instance().GetItemListByType(ItemType.Equip, PackageType.PackageType_Common, sub)
            : ItemDataMgr.Instance().GetItemListByType(ItemType.Role);
        for (int i = itemPool.Count; i < list.Count; i++)
        {
            ItemUI cell = Util.AddCloneToTarget(Itemobj, ItemPanel).GetComponent<ItemUI>();
            cell.OnClickCallBack = OnSelectItem;
            itemPool.Add(cell);
        }
        for (int i = 0; i < itemPool.Count; i++)
        {
            itemPool[i].gameObject.SetActive(i < list.Count);
            if (i < list.Count)
            {
                itemPool[i].SetData(list[i]);
                itemPool[i].name = list[i].GetSortName();
            }
        }
        EquipTips.gameObject.SetActive(false);
        RoleTips.gameObject.SetActive(false);
    }

    private void OnSelectItem(object param)
    {
        ItemInfo info = (ItemInfo)param;
        ItemOpTips tips = info.GetType() == (uint)ItemType.Role ? RoleTips : EquipTips;
        EquipTips.gameObject.SetActive(tips == EquipTips);
        RoleTips.gameObject.SetActive(tips == RoleTips);
        tips.ShowItemTips(info);
        tips.SetOpButton(mSelect);
    }
}
