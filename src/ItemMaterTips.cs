/*
 * Adds the item's description and type name to the base tip after the base display runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemMaterTips : ItemOpTips
{
    public Text Dec;
    public Text Type;
    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();
        
        Dec.text = ItemData.Des;
        Type.text = Util.GetTypeNameByType((ItemType)ItemData.Type);
    }
}
