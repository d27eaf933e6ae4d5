/*
 * Fills market list entries. Ids missing from the item table reset the entry to defaults and name
 * it "item". Others get the item's data, the toggle state and a count taken from the RandomItem
 * table's MallNum.
 */
using dbc;
using UnityEngine;
using UnityEngine.UI;

public class MarketListUI : ShopListUI
{
    private ShopItem MItem;

    public override void SetItem(ItemUI item, SellItem info, bool selected)
    {
        if (!DicDataManager.GetInstance().dic_Item.ContainsKey(info.id))
        {
            if (item != null)
            {
                item.SetDefaultValue();
                item.name = "item";
            }
        }
        else
        {
            if (item != null)
            {
                MItem = (ShopItem)item;
                MItem.SetData(info.id);
                MItem.name = info.id.ToString();
                // Setting false first makes the toggle fire its change even when selected is already
                // true.
                MItem.GetComponent<Toggle>().isOn = false;
                MItem.GetComponent<Toggle>().isOn = selected;
                // The count comes from the RandomItem table, not from the SellItem's num, so the
                // id must also exist in dic_RandomItem.
                MItem.SetCount(DicDataManager.GetInstance().dic_RandomItem[info.id].MallNum, 1);
            }
        }
    }
}
