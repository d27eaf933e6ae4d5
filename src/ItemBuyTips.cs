using UnityEngine;
using UnityEngine.UI;

public class ItemBuyTips : ItemTipsBase
{
    int num = 1;
    public ShowMoneyUI TotalPrice;
    public Text BuyNum;
    /// <summary>
    /// MaxNum stays 0 until ShowSelfItemData runs, so before that the add buttons would clamp num
    /// down to 0.
    /// </summary>
    int MaxNum;
    public GameObject BuyPanel;
    public GameObject InputPanel;

    SellItem bItem;
    public override void ShowSelfItemData()
    {
        MaxNum = 100;
    }

	public Button BuyButton;
    /// <summary>
    /// Stores the item and copies its num without clamping it to 1..MaxNum, then refreshes the
    /// count and price. Role items never show the buy panel, and whenever the panel is hidden the
    /// input panel moves to x = 40.
    /// </summary>
    public void SetSellItem(SellItem item, bool show = true)
    {
        bItem = item;

        num = item.num;
        ShowButton();
        if (ItemData.Type == (uint)ItemType.Role)
        {
            show = false;
        }
        BuyPanel.SetActive(show);
        if (show == false)
        {
            InputPanel.transform.localPosition = new Vector3(40, InputPanel.transform.localPosition.y, 0);
        }
    }

    public void OnClickAOneButton()
    {
        num++;
        if (num > MaxNum)
            num = MaxNum;
        ShowButton();
    }
    /// <summary>
    /// Adding clamps at MaxNum and the subtract buttons clamp at 1. For example, 95 plus ten gives
    /// 105, which becomes 100, and 5 minus ten gives -5, which becomes 1.
    /// </summary>
    public void OnClickATenButton()
    {
        num += 10;
        if (num > MaxNum)
            num = MaxNum;
        ShowButton();
    }
    public void OnClickROneButton()
    {
        num--;
        if (num < 1)
            num = 1;
        ShowButton();
    }
    public void OnClickRTenButton()
    {
        num -= 10;
        if (num < 1)
            num = 1;
        ShowButton();
    }
    public void OnClickClearButton()
    {
        num = 1;
        ShowButton();
    }

    public void OnClickToatlButton()
    {
        num = MaxNum;
        ShowButton();
    }
    /// <summary>
    /// Needs bItem set by SetSellItem first. For diamonds the price label shifts right by 10 per
    /// extra digit of the total, so a total of 250 (3 digits) puts it at -35.4 + 20 = -15.4.
    /// </summary>
    void ShowButton()
    {
        BuyNum.text = num.ToString();
       
        TotalPrice.SetData(ShowType.Left, num * bItem.price, bItem.type);
        if (bItem.type == MoneyType.MoneyType_Diamond)
        {
            TotalPrice.transform.localPosition = new Vector3((-35.4f) + 10 * ((num * bItem.price).ToString().Length-1), TotalPrice.transform.localPosition.y, 0);
        }
    }

    public void OnCancleButton()
    {
        gameObject.SetActive(false);
        Object.Destroy(gameObject);
    }
    /// <summary>
    /// The tip is destroyed first, and Unity defers Destroy to the end of the frame, so the rest
    /// still runs. Diamond costs grant the item through the deduction callback, while other
    /// currencies deduct and then call it directly.
    /// </summary>
    public void OnSureBuyButton()
    {
        OnCancleButton();
        int goldNum = ISingleton<GameDataMgr>.Instance().GetMoneyByType(bItem.type);
        if (goldNum >= num * bItem.price)
        {
            if (bItem.type == MoneyType.MoneyType_Diamond)
                ISingleton<GameDataMgr>.Instance().AddMoneyByType(bItem.type, -num * bItem.price, CostGoldCallBack, false);
            else
            {
                ISingleton<GameDataMgr>.Instance().AddMoneyByType(bItem.type, -num * bItem.price, null, false);
                CostGoldCallBack();
            }
        }
        else
        {
            if(bItem.type == MoneyType.MoneyType_Diamond)
                ISingleton<CommonTip>.Instance().ShowGoldNotEnough(UIManager.Instance.CurShowWnd.wndID);
            else
                ISingleton<CommonTip>.Instance().ShowCoinNotEnough();
        }
    }

    void CostGoldCallBack()
    {
        // Grants num copies of ItemID, then notifies only the current window, and only if it is
        // one of the three shop windows.
        ISingleton<ItemDataMgr>.Instance().GMGetItem(ItemID, num, true);
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.PropShopUI)
            UIManager.Instance.SendMsg(WindowID.PropShopUI, WindowMsgID.BuyItemCallBack, ItemID);
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.MallUI)
            UIManager.Instance.SendMsg(WindowID.MallUI, WindowMsgID.BuyItemCallBack, ItemID);
        else if (UIManager.Instance.CurShowWnd.wndID == WindowID.MallMarketUI)
            UIManager.Instance.SendMsg(WindowID.MallMarketUI, WindowMsgID.BuyItemCallBack, ItemID);
    }

    public override void CloseItemTips()
    {
    }

    public void OnClickCloseButton()
    {
        gameObject.SetActive(false);
        Object.Destroy(gameObject);
    }
}
