/*
 * Base for item tooltips. ShowItemTips fills the shared icon and quality-colored name from a table
 * ID or an owned ItemInfo, then calls the virtual ShowSelfItemData so subclasses add their
 * content. Clicking the tip calls the virtual CloseItemTips, which by default hides and destroys
 * it.
 */
using System;
using dbc;
using UnityEngine;
using UnityEngine.UI;

public class ItemTipsBase : MonoBehaviour
{
    public GameObject ItemUI;

    public Text ItemName;

    [HideInInspector]
    public Item ItemData;

    [HideInInspector]
    public uint ItemID = 0u;

    [HideInInspector]
    public ItemInfo itemInfo;

    public void Start()
    {
        UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnCloseSelfCallBack);
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        this.CloseItemTips();
    }

    public void ShowItemTips(uint BaseId)
    {
        // An unknown ID returns early, leaving every field untouched and ShowSelfItemData
        // uncalled.
        if (!DicDataManager.GetInstance().dic_Item.ContainsKey(BaseId))
        {
            return;
        }
        this.ItemData = DicDataManager.GetInstance().dic_Item[BaseId];
        this.ItemID = BaseId;
        ItemUI itemUI = Util.TryAddComponent<ItemUI>(this.ItemUI);
        itemUI.SetData(this.ItemID);
        this.ItemName.text = Util.SetTextColor(this.ItemData.Name, Util.GetQualityColor(this.ItemData.Quality));
        this.ShowSelfItemData();
    }

    /// <summary>
    /// This overload does no existence check and colors the name by the owned item's quality. It
    /// also stores itemInfo, which subclasses and OnClickSellButton read.
    /// </summary>
    public void ShowItemTips(ItemInfo info)
    {
        this.itemInfo = info;
        Item itemDataByID = DicDataManager.GetInstance().GetItemDataByID(info.Id);
        this.ItemData = itemDataByID;
        this.ItemID = info.Id;
        ItemUI itemUI = Util.TryAddComponent<ItemUI>(this.ItemUI);
        itemUI.SetData(info);
        itemUI.SetCount(0, 1);
        this.ItemName.text = Util.SetTextColor(itemDataByID.Name, Util.GetQualityColor(info.m_qaulity));
        this.ShowSelfItemData();
    }

    public virtual void ShowSelfItemData()
    {
    }

    public virtual void CloseItemTips()
    {
        base.gameObject.SetActive(false);
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public void OnClickSellButton()
    {
        Debug.LogError("点击出售");
        // The sell tips read itemInfo, which is set only by the ItemInfo overload of ShowItemTips.
        TipsManager.GetInstance().LoadSellTips(this.itemInfo);
    }
}
