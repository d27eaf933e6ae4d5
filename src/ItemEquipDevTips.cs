/*
 * Shows an equipment item's development view: type label, sell price and sell button when those
 * widgets are assigned, a breakdown of its two attributes, and the inlay panel. ShowSelfItemData
 * does not call the base version, so ItemEquipTips' AoCaoNum, Attr1 and Attr2 text is not filled
 * here.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ItemEquipDevTips : ItemEquipTips {
    public InlayUI Inlay;
    public Text EquipPos;
    public Text NameAttr1;
    public Text BaseAttr1;
    public Text AStarAttr1;
    public Text InlayAttr1;
    public Text TotalAttr1;
    public Text NameAttr2;
    public Text BaseAttr2;
    public Text AStarAttr2;
    public Text TotalAttr2;

    public GameObject RiseStarPanel;
    public GameObject InlayPanel;

    public ShowMoneyUI PriceUI;
    public GameObject SellButton;

    public Text AddAttrName;

    public override void ShowSelfItemData() {
        Type.text = Util.GetEuqipTypeNameBySubType((EquipType)ItemData.SubType);
        if (PriceUI != null) {
            PriceUI.SetData(ShowType.Left, (int)ItemData.SalePrice, MoneyType.MoneyType_Coin);            
        }
        if (SellButton != null) {
            SellButton.SetActive(ItemData.CanSale);
        }
        ShowEquipAttr();
        Inlay.SetData(this);
    }

    /// <summary>
    /// Shows the rise-star panel only when star is nonzero, and the inlay panel only when the item
    /// has inlay slots.
    /// </summary>
    void ShowEquipAttr() {
        RiseStarPanel.SetActive(itemInfo.star != 0);
        InlayPanel.SetActive(itemInfo.InlayStones.Length > 0 );

        List<ItemAttr> list = itemInfo.EquipAttrList;
		NameAttr1.text = Util.GetAttrNameByID(list[0].id);
        BaseAttr1.text = list[0].attrValue.ToString();
        int AStar1 = Util.GetRiseStarValueByID(list[0].id);
        AStarAttr1.text = AStar1.ToString();
        int InlayValue = Util.GetInlayValuebyAttrID(itemInfo.InlayStones, list[0].id);
        InlayAttr1.text = InlayValue.ToString();
        // The first total adds base, rise-star and inlay values from all stones; for example, 40 +
        // 5 + 12 shows 57. The second attribute below has no inlay part.
        TotalAttr1.text = (list[0].attrValue + AStar1 + InlayValue) +"";
        
        NameAttr2.text = Util.GetAttrNameByID(list[1].id);
        BaseAttr2.text = list[1].attrValue+"";
        int AStar2 = Util.GetRiseStarValueByID(list[1].id);
        AStarAttr2.text = AStar2+"";
        TotalAttr2.text = (list[1].attrValue + AStar2) + "";
        // AddAttrName reuses the first attribute's name.
        AddAttrName.text = NameAttr1.text;
    }

}
