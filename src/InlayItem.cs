/*
 * One gem slot on an equipment item. SetData stores the equipment, the slot index and the current
 * gem ID, then shows the gem icon and bonus or an empty-slot icon, and hides the picker. A click
 * opens a picker of held gems, skipping the one already set, and adds a remove entry when the slot
 * has a gem. Picker entries call back into InlayItemUI or ClearItemUI, which update ItemDataMgr
 * and, while the bag window is showing, ask it to refresh with the equipment.
 */
using System;
using System.Collections.Generic;
using dbc;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class InlayItem : MonoBehaviour
{
    public Text AddAtk;
    public Image SelectStone;
    public GameObject StoneRoot;
    public GameObject Itemcase1;
    public GameObject Itemcase2;
    private uint mID;
    private List<ItemInfo> mlist;
    private int index;
    private ItemInfo mInlayInfo;

    static Comparison<ItemInfo> bk;

    //更新选择宝石界面
    public void OnClickItemCallBack()
    {
        // Lists the common-bag gems sorted by ascending quality; with none held and an empty slot
        // the picker stays closed.
        mlist = ISingleton<ItemDataMgr>.Instance().GetItemListByType(ItemType.Material, 1,PackageType.PackageType_Common);
       
        if (mlist.Count == 0 && mID == 0)
        {
            
            return;
        }
        mlist.Sort((ItemInfo info1, ItemInfo info2) =>
        {
            return info1.m_qaulity.CompareTo(info2.m_qaulity);
        });
        // The picker is cleared before refilling, so repeated clicks don't stack entries.
        StoneRoot.SetActive(true);
        Util.ClearChild(StoneRoot.transform);
        foreach (ItemInfo info in mlist)
        {
            if (info.Id == mID) continue;
            GameObject obj = Util.AddCloneToTarget(Itemcase2, StoneRoot);
             obj.SetActive(true);
            InlayItemcase item = obj.GetComponent<InlayItemcase>();
            item.SetData(this,info);
        }

        // A remove entry, built from Itemcase1 with null info, is added only when mID names an
        // item in the table; 0 or an unknown ID adds none.
        Item itemData = DicDataManager.GetInstance().GetItemDataByID(mID);

        if (itemData != null)
        {
            GameObject obj2 = Util.AddCloneToTarget(Itemcase1, StoneRoot);
            obj2.SetActive(true);
            InlayItemcase item2 = obj2.GetComponent<InlayItemcase>();
            item2.SetData(this, null);
        }
    }

    //更新插槽宝石
    public void SetData(ItemInfo info,int pos,uint id)
    {
        index = pos;
        mInlayInfo = info;
        UpdateSelectStone(id);
    }

    public void ClearItemUI()
    {
        ISingleton<ItemDataMgr>.Instance().unInlayItem(mInlayInfo, mID,index, false);        
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI)
        {
            //添加插槽数据
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, mInlayInfo);

        }

    }

    public void InlayItemUI(uint id)
    {
        ISingleton<ItemDataMgr>.Instance().InlayItem(mInlayInfo, id, index, mID);
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI)
        {
            //添加插槽数据
            UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, mInlayInfo);
            
        }
    }

    private void UpdateSelectStone(uint id)
    {
        mID = id;
        StoneRoot.SetActive(false);
        Item data = DicDataManager.GetInstance().GetItemDataByID(id);
        if (data == null)
        {
            AddAtk.text = string.Empty;
            SelectStone.sprite = ResourceManager.LoadSprite("icon_aocaojiahao");
        }
        else
        {
            SelectStone.sprite = ResourceManager.LoadSprite(data.Icon);
            // The bonus is looked up for this gem against the equipment's first attribute only, so
            // EquipAttrList needs at least one entry when a gem is set.
            AddAtk.text = "+"+Util.GetInlayValuebyAttrID(id, mInlayInfo.EquipAttrList[0].id);
        }
    }
}
