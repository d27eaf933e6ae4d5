/*
 * Fills the shared equipment tip: type name, slot count and two attribute lines. An owned item
 * (itemInfo set) shows its values through GetDevAttrValueByID. Otherwise the Equip table row
 * supplies the possible range.
 */
using dbc;
using UnityEngine;
using UnityEngine.UI;

public class ItemEquipTips : ItemOpTips{
    public Text Type;
    public Text AoCaoNum;
    public Text Attr1;
    public Text Attr2;
    
    public override void ShowSelfItemData() {
        base.ShowSelfItemData();
        Type.text = Util.GetEuqipTypeNameBySubType((EquipType)ItemData.SubType);
        // Slot count is Quality capped at 5, so quality 7 shows 5.
        AoCaoNum.text = "凹槽 " + ((ItemData.Quality > 5)? 5 : ItemData.Quality);
        
        if (itemInfo != null) {
            System.Collections.Generic.List<ItemAttr> attrList = itemInfo.EquipAttrList;
            Attr1.text = Util.GetAttrNameByID(attrList[0].id) + "  "+ itemInfo.GetDevAttrValueByID(attrList[0].id);
            Attr2.text = Util.GetAttrNameByID(attrList[1].id) + "  " + itemInfo.GetDevAttrValueByID(attrList[1].id);
        }
        else {
            Equip data = DicDataManager.GetInstance().dic_Equip[this.ItemID];
            // A fixed roll shows one number, otherwise the min-max range, the same bounds initAttr
            // rolls within.
            if(data.AttrMin == data.AttrMax) {
                Attr1.text = Util.GetAttrNameByID(data.AttrID) + "  " +data.AttrMin;
            }
            else {
                Attr1.text = Util.GetAttrNameByID(data.AttrID) + "  " + data.AttrMin +"-"+ data.AttrMax;
            }
            Attr2.text = Util.GetAttrNameByID(data.BaseID) + "  " + data.BaseValue;
        }
        // Overflow keeps each line on one row and lets long text run past the box.
        Attr1.horizontalOverflow = HorizontalWrapMode.Overflow;
        Attr2.horizontalOverflow = HorizontalWrapMode.Overflow;
    }

}
