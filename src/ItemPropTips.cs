/*
 * Adds the item's description and type name to the base tip after the base display runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemPropTips : ItemOpTips
{

    public Text Type;
    public Text Dec;

    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();

        Dec.text = ItemData.Des;
        Type.text = Util.GetTypeNameByType((ItemType)ItemData.Type);
    }
}
