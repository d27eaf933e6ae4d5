using System.Collections.Generic;

/// <summary>
/// A shop window: Init fills sellList and shows it in ShopList; selecting an item shows it in
/// Tips with its price, whose buy button opens the buy tips.
/// </summary>
public class PropShopUI : UIWndBase
{
    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    /// <summary>Shows sellList; each shop overrides it to fill the list with its goods.</summary>
    public virtual void Init()
    {
        ShopList.SetListData(sellList);
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        if (msgId == WindowMsgID.ChageBagItemToggle)
        {
            SellItem sell = ShopList.GetSellItemByID((uint)param);
            Tips.ShowItemTips(sell.id);
            Tips.ShowBuyPanel(ShowType.Right, sell.price, sell.type, sell.num, true);
        }
    }

    public List<SellItem> sellList = new List<SellItem>();

    public ShopListUI ShopList;

    public ItemOpTips Tips;
}
