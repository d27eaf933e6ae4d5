/*
 * Fixed diamond shop built from the Mall table. Init overrides PropShopUI so that each Mall row
 * becomes a SellItem keyed by its row id and priced with its Price, and that list goes to
 * ShopList. Both buttons close this window before opening the recharge or market window.
 */
using System.Collections.Generic;
using dbc;
using UnityEngine;
using UnityEngine.UI;

public class MallUI : PropShopUI
{

    private Dictionary<uint, Mall> data;
    public override void Init()
    {
        sellList = GetMallList();
        ShopList.SetListData(sellList);
    }

    private List<SellItem> GetMallList()
    {
        List<SellItem> list = new List<SellItem>();
        data = DicDataManager.GetInstance().dic_Mall;
        foreach (var item in data)
        {
            SellItem sell = new SellItem();
            sell.id = item.Key;
            sell.price = item.Value.Price;
            sell.type = MoneyType.MoneyType_Diamond;
            list.Add(sell);
        }
        return list;
    }

    public void OnClickRechargeButton()
    {
        Util.LogYang("进入充值界面");
        Close();
        UIManager.Instance.ShowWindow(WindowID.RechargeUI, true);
    }

    public void ShowMallMarket()
    {
        Close();
        UIManager.Instance.ShowWindow(WindowID.MallMarketUI, true);
    }

}
