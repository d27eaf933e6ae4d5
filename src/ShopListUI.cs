using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The goods of a shop: one slot (a clone of Itemobj under ItemPanel) per SellItem, the first one
/// selected; surplus slots are hidden.
/// </summary>
public class ShopListUI : MonoBehaviour
{
    public List<SellItem> BagItemList;

    public GameObject Itemobj;

    public GameObject ItemPanel;

    private List<ItemUI> ItemPool = new List<ItemUI>();

    /// <summary>The listed entry with the id, or null.</summary>
    public SellItem GetSellItemByID(uint id)
    {
        foreach (SellItem item in BagItemList)
        {
            if (item.id == id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>The slot shows the item, its count when more than one, and is selected when selected is set.</summary>
    public virtual void SetItem(ItemUI item, SellItem info, bool selected)
    {
        item.SetData(info.id);
        item.name = info.id.ToString();
        item.SetCount(info.num, 1);
        // Setting false first makes the toggle fire its change even when selected is already true.
        item.GetComponent<Toggle>().isOn = false;
        item.GetComponent<Toggle>().isOn = selected;
    }

    public void SetListData(List<SellItem> list)
    {
        BagItemList = list;
        for (int i = ItemPool.Count; i < list.Count; i++)
        {
            ItemPool.Add(Util.AddCloneToTarget(Itemobj, ItemPanel).GetComponent<ItemUI>());
        }
        for (int i = 0; i < ItemPool.Count; i++)
        {
            ItemPool[i].gameObject.SetActive(i < list.Count);
            if (i < list.Count)
            {
                SetItem(ItemPool[i], list[i], i == 0);
            }
        }
    }
}
