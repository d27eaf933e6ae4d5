/*
 * Runs the randomised market shop on top of MallMgr's saved stock. On init it regenerates the
 * stock if IsReset reports that the saved refresh time has expired, and otherwise reuses the
 * stock. It then fills ShopList and shows the tip panel for the first entry. Selecting an entry
 * shows its tip and buy panel, and a purchase callback removes the item from MallMgr and redraws
 * the list. Players can also pay the fixed price to refresh the stock early.
 */
using System.Collections.Generic;
using dbc;
using UnityEngine;
using UnityEngine.UI;

public class MallMarketUI : FixedTimeUpdateUI
{
    public MarketListUI ShopList;
    public ShowMoneyUI showMoney;
    public GameObject[] TipsList;
    public Text PriceText;
    protected List<SellItem> sellList;
    private List<SellItem> list;
    private SellItem selectItem;

    /// <summary>
    /// Diamond-count check value and deduction for a manual refresh; it is also shown in PriceText.
    /// </summary>
    private int price = 20;
    public override void InitUIData()
    {
        base.InitUIData();
        Init();
        // Picks the first displayed entry so a tip is visible as soon as the window opens.
        if (ShopList.BagItemList != null && ShopList.BagItemList.Count > 0)
        {
            ShowTipsByInfo(ShopList.BagItemList[0]);
        }
        else
        {
            ShowTipsByInfo(null);
        }
    }

    public void Init()
    {
        PriceText.text = price.ToString();
        int LastUpdateTime = ISingleton<MallMgr>.Instance().LastUpdateTime;
        // The base class's IsReset decides from the stored refresh time, in seconds, whether the
        // stock is stale.
        if (IsReset(LastUpdateTime))
        {
            FixedUpdateUI();
        }
        else
        {
            UpdateItem();
        }
    }



    /// <summary>
    /// Regenerates and saves the stock, then redraws. It is also the callback that runs after a
    /// paid refresh deducts diamonds.
    /// </summary>
    public override void FixedUpdateUI()
    {
        ISingleton<MallMgr>.Instance().ResetMall();
        UpdateItem();
    }

    public void UpdateItem()
    {
        list = ISingleton<MallMgr>.Instance().GetMalllist();
        ShopList.SetListData(list);
        UpdateMonoy();
        // Tips are cleared only when the stock is empty; otherwise the current tip stays as it is.
        if (ShopList.BagItemList == null || ShopList.BagItemList.Count == 0)
        {
            ShowTipsByInfo(null);
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.ChageBagItemToggle)
        {
            // param is the selected item id as a uint. An id not found in list gives null, which
            // hides every tip panel.
            ShowTipsByInfo(GetSellItemByID((uint)param));
        }
        else if (msgId == WindowMsgID.BuyItemCallBack)
        {
            ISingleton<MallMgr>.Instance().DeleteMallItemByID((uint)param);
            UpdateItem();
        }
    }
    private SellItem GetSellItemByID(uint id)
    {
        // Searches list as UpdateItem last loaded it, so results follow the newest stock.
        foreach (var item in list)
        {
            if (item.id == id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// The panel is chosen by the item's Type, so Type 1 maps to TipsList[0] and Type 2 to
    /// TipsList[1]. With a single panel, index 0 is always used. Only the matching panel is active,
    /// and null hides them all.
    /// </summary>
    public void ShowTipsByInfo(SellItem sell)
    {
        for (int i = 0; i < TipsList.Length; i++)
        {
            if (sell == null)
            {
                TipsList[i].SetActive(false);
                continue;
            }
            Item data = DicDataManager.GetInstance().dic_Item[sell.id];
            uint posID = data.Type - 1;
            if (TipsList.Length == 1)
            {
                posID = 0;
            }
            TipsList[i].SetActive(posID == i);
            if (posID == i)
            {
                ItemOpTips script = TipsList[posID].GetComponent<ItemOpTips>();
                script.ShowItemTips(sell.id);
                // Price, currency and count for the buy panel come from ShopList's own copy of the
                // entry.
                selectItem = ShopList.GetSellItemByID(sell.id);
                script.ShowBuyPanel(ShowType.Right, selectItem.price, selectItem.type, selectItem.num, false);
                UpdateMonoy();
            }
        }
    }

    private void UpdateMonoy()
    {
        if (showMoney != null)
        {
            showMoney.SetData(ShowType.Right, ISingleton<GameDataMgr>.Instance().GetMoneyByType(MoneyType.MoneyType_Diamond), MoneyType.MoneyType_Diamond);
        }
    }

    public void OnClickRechargeButton()
    {
        Util.LogYang("进入充值界面");
        Close();
        UIManager.Instance.ShowWindow(WindowID.RechargeUI, true);
    }

    public void OnResetTreasureShop()
    {
        // Compares GameDataMgr.Gold with price, then deducts price as a negative diamond amount
        // and passes FixedUpdateUI as the callback, so the stock refreshes after payment.
        if (ISingleton<GameDataMgr>.Instance().Gold >= price)
        {
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price, FixedUpdateUI, false);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.MallMarketUI);
        }
    }

    public void ShowMall()
    {
        Close();
        UIManager.Instance.ShowWindow(WindowID.MallUI, true);
    }
}
