/*
 * Drives the mall with taps, as a player would. Each test seeds the purse, logs in, opens the prop
 * shop or the market, then reads the list, the tips panel and the buy tips before and after
 * buying. OpenMall leads to OpenMarket, and OpenBuyTips goes from any tips panel to the buy tips
 * that every purchase passes through. Slots and Bag read back the visible slots and the bag count.
 * Checks compare these, and the purse (Gold for diamonds, Coin for silver), against their values
 * before the tap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Area H: the prop shop (MallUI) and the market (MallMarketUI), opened from the main city's mall
/// icon and bought from through the buy tips.
/// </summary>
public class MallTests : PlayedGameTest
{
    /// <summary>Saves the given diamonds, starts, logs in and taps the main city's mall icon.</summary>
    private static MallUI OpenMall(int diamonds)
    {
        // Gold is set before LogIn so the session starts with this many diamonds, and every later
        // Gold assert counts down from it.
        ISingleton<GameDataMgr>.Instance().Gold = diamonds;
        MainCityUI city = TestGame.LogIn();
        // The icon's place in IconBtnList comes from the MallUI row of the UI table (its
        // IconPosOrder), so the tap follows the table rather than a fixed index.
        ExecuteEvents.Tap(city.IconBtnList[DicDataManager.GetInstance().dic_UIManager[(int)WindowID.MallUI].IconPosOrder].gameObject);
        return (MallUI)UIManager.Instance.CurShowWnd;
    }

    private static MallMarketUI OpenMarket(int diamonds)
    {
        Tap(OpenMall(diamonds), "MarketButton");
        return (MallMarketUI)UIManager.Instance.CurShowWnd;
    }

    private static void Tap(Component parent, string child)
    {
        // Find takes a path below the parent. A missing child gives null, and the .gameObject
        // access then throws, so the test fails at the tap that named it.
        ExecuteEvents.Tap(parent.transform.Find(child).gameObject);
    }

    /// <summary>Taps the buy button of the tips panel, which opens the buy tips.</summary>
    private static ItemBuyTips OpenBuyTips(ItemOpTips tips)
    {
        Tap(tips.BuyPanel.transform, "BuyTipsButton");
        // GameObject.Find only sees active objects. After a purchase closes the tips it returns
        // null, which the Null assert after buying relies on.
        return GameObject.Find("ItemBuyTips").GetComponent<ItemBuyTips>();
    }

    private static List<string> Slots(ShopListUI list)
    {
        var names = new List<string>();
        // Hidden children are skipped, and names come back in sibling order, so a list assert also
        // checks the display order.
        foreach (Transform slot in list.ItemPanel.transform)
        {
            if (slot.gameObject.activeSelf) names.Add(slot.name);
        }
        return names;
    }

    private static int Bag(uint id)
    {
        return ISingleton<ItemDataMgr>.Instance().GetItemNumByID(id);
    }

    [Fact]
    public void PropShopListsTheMallTableAndBuysTheCountChosenInTheBuyTips()
    {
        MallUI mall = OpenMall(500);
        // The first slot is selected on opening, so the tips already show its name and a price of
        // 10 before any tap.
        Assert.Equal(new List<string> { "1001", "1003", "1004", "1008", "1009", "2211", "2213", "1902" }, Slots(mall.ShopList));
        Assert.Contains("金创药", mall.Tips.ItemName.text);
        Assert.Equal("10", mall.Tips.ShowMoney.Num.text);

        ExecuteEvents.Tap(mall.ShopList.ItemPanel.transform.Find("2211").gameObject);
        Assert.Contains("黄金令", mall.Tips.ItemName.text);
        Assert.Equal("100", mall.Tips.ShowMoney.Num.text);
        ItemBuyTips buy = OpenBuyTips(mall.Tips);
        Assert.True(buy.BuyPanel.activeSelf);
        // Trace from a count of 1: +10 gives 11, +1 gives 12, -10 gives 2, -1 gives 1, Total jumps
        // to 100, Clear drops to 1, and +1 gives 2.
        var steps = new[] { "ATenButton", "AOneButton", "RTenButton", "ROneButton", "TotalButton", "ClearButton", "AOneButton" };
        var counts = new List<string>();
        foreach (string step in steps)
        {
            Tap(buy.BuyPanel.transform, step);
            counts.Add(buy.BuyNum.text);
        }
        Assert.Equal(new List<string> { "11", "12", "2", "1", "100", "1", "2" }, counts);
        // The total is the count times the unit price: 2 × 100 = 200, which leaves 500 − 200 = 300
        // diamonds after buying.
        Assert.Equal("200", buy.TotalPrice.Num.text);

        int before = Bag(2211);
        Tap(buy, "BuyButton");
        PlayerLoop.Frame();
        Assert.Equal(300, ISingleton<GameDataMgr>.Instance().Gold);
        Assert.Equal(before + 2, Bag(2211));
        Assert.Null(GameObject.Find("ItemBuyTips"));

        Tap(mall, "RechargeButton");
        Assert.Equal(WindowID.RechargeUI, UIManager.Instance.CurShowWnd.wndID);
        Assert.Equal(300, ISingleton<GameDataMgr>.Instance().Gold);
    }

    [Fact]
    public void BuyTipsRefuseWhatThePurseCannotPayAndGrantCoinGoodsAtOnce()
    {
        MallUI mall = OpenMall(150);
        ExecuteEvents.Tap(mall.ShopList.ItemPanel.transform.Find("2211").gameObject);
        ItemBuyTips buy = OpenBuyTips(mall.Tips);
        // One tap makes the count 2, and 2 × 100 = 200 is more than the 150 seeded. The buy is
        // refused with the not-enough-diamonds tip, and the purse and bag stay as they were.
        Tap(buy.BuyPanel.transform, "AOneButton");
        int before = Bag(2211);
        Tap(buy, "BuyButton");
        Assert.Equal(new List<string> { "钻石不足" }, TestGame.TipTexts());
        Assert.Equal(150, ISingleton<GameDataMgr>.Instance().Gold);
        Assert.Equal(before, Bag(2211));

        SellItem coinSale = new SellItem { id = 1001, price = 5, type = MoneyType.MoneyType_Coin };
        ISingleton<GameDataMgr>.Instance().Coin = 14;
        TipsManager.GetInstance().LoadBuyTips(1001, coinSale, true);
        buy = GameObject.Find("ItemBuyTips").GetComponent<ItemBuyTips>();
        Tap(buy.BuyPanel.transform, "AOneButton");
        // Two taps make the count 3, costing 3 × 5 = 15 silver against the 14 held, so the buy is
        // refused with the not-enough-silver tip.
        Tap(buy.BuyPanel.transform, "AOneButton");
        Tap(buy, "BuyButton");
        Assert.Contains("银币不足", TestGame.TipTexts());
        PlayerLoop.Frame();

        before = Bag(1001);
        TipsManager.GetInstance().LoadBuyTips(1001, coinSale, true);
        buy = GameObject.Find("ItemBuyTips").GetComponent<ItemBuyTips>();
        // One tap makes the count 2, costing 2 × 5 = 10 silver and leaving 14 − 10 = 4. The items
        // are in the bag with no frame between the tap and the check.
        Tap(buy.BuyPanel.transform, "AOneButton");
        Tap(buy, "BuyButton");
        Assert.Equal(4, ISingleton<GameDataMgr>.Instance().Coin);
        Assert.Equal(before + 2, Bag(1001));
    }

    [Fact]
    public void BuyTipsHideTheCountButtonsForHeroesAndWhenAskedTo()
    {
        // Even with the last argument true, the count panel stays hidden for this id, which the
        // test treats as a hero.
        TipsManager.GetInstance().LoadBuyTips(42102, new SellItem { id = 42102, price = 1 }, true);
        ItemBuyTips hero = GameObject.Find("ItemBuyTips").GetComponent<ItemBuyTips>();
        Assert.False(hero.BuyPanel.activeSelf);
        Tap(hero, "CancelButton");
        PlayerLoop.Frame();
        // Passing false hides the count buttons and fixes the count at the entry's num: 5 items at
        // 2 each shows a total of 10.
        TipsManager.GetInstance().LoadBuyTips(1001, new SellItem { id = 1001, num = 5, price = 2 }, false);
        ItemBuyTips buy = GameObject.Find("ItemBuyTips").GetComponent<ItemBuyTips>();
        Assert.False(buy.BuyPanel.activeSelf);
        Assert.Equal("5", buy.BuyNum.text);
        Assert.Equal("10", buy.TotalPrice.Num.text);
    }

    [Fact]
    public void MarketDrawsItsStockSellsAnEntryOnceAndRedrawsForTwentyDiamonds()
    {
        MallMarketUI market = OpenMarket(500);
        List<string> stock = Slots(market.ShopList);
        var sellable = new List<string>();
        // The expected stock is every RandomItem row with a MallNum above zero. Both lists are
        // sorted, so only membership is compared, not the order drawn.
        foreach (dbc.RandomItem row in DicDataManager.GetInstance().dic_RandomItem.Values)
        {
            if (row.MallNum > 0) sellable.Add(row.ID.ToString());
        }
        stock.Sort();
        sellable.Sort();
        Assert.Equal(sellable, stock);
        Assert.Equal("20", market.PriceText.text);

        SellItem first = ISingleton<MallMgr>.Instance().MallList[0];
        dbc.Item data = DicDataManager.GetInstance().dic_Item[first.id];
        // The tips panel is picked by item type: type 1 uses index 0 and type 2 uses index 1. The
        // expression 2 − Type names the other panel, which must be hidden, so only types 1 and 2
        // fit these indexes.
        ItemOpTips tips = market.TipsList[data.Type - 1].GetComponent<ItemOpTips>();
        Assert.True(tips.gameObject.activeSelf);
        Assert.False(market.TipsList[2 - data.Type].activeSelf);
        Assert.Contains(data.Name, tips.ItemName.text);
        ItemBuyTips buy = OpenBuyTips(tips);
        // A market entry is sold whole: the count panel is hidden and the count is the entry's
        // num. The charge is num × price, and the entry then leaves the list.
        Assert.False(buy.BuyPanel.activeSelf);
        Assert.Equal(first.num.ToString(), buy.BuyNum.text);
        int before = Bag(first.id);
        Tap(buy, "BuyButton");
        Assert.Equal(500 - first.num * first.price, ISingleton<GameDataMgr>.Instance().Gold);
        Assert.Equal(before + first.num, Bag(first.id));
        Assert.Equal(stock.Count - 1, Slots(market.ShopList).Count);
        Assert.DoesNotContain(first.id.ToString(), Slots(market.ShopList));

        int gold = ISingleton<GameDataMgr>.Instance().Gold;
        Tap(market, "ResetButton");
        // A redraw takes 20 diamonds and refills the list to the full stock count, including the
        // entry just sold.
        Assert.Equal(gold - 20, ISingleton<GameDataMgr>.Instance().Gold);
        Assert.Equal(stock.Count, Slots(market.ShopList).Count);

        // With 19 diamonds, one short of 20, the redraw is refused and the list keeps the deleted
        // entry out. The count after Restart shows that shorter list persists.
        ISingleton<GameDataMgr>.Instance().Gold = 19;
        ISingleton<MallMgr>.Instance().DeleteMallItemByID(first.id);
        Tap(market, "ResetButton");
        Assert.Contains("钻石不足", TestGame.TipTexts());
        Assert.Equal(stock.Count - 1, ISingleton<MallMgr>.Instance().MallList.Count);
        TestGame.Restart();
        Assert.Equal(stock.Count - 1, ISingleton<MallMgr>.Instance().MallList.Count);
    }

    [Fact]
    public void MarketKeepsTodaysStockAndRedrawsItOnceADayHasPassed()
    {
        // Stamping the last update as now keeps the market from redrawing on open. It shows the
        // saved list, here empty, and with nothing selected both tips panels stay hidden.
        ISingleton<MallMgr>.Instance().LastUpdateTime = TimeSynchMgr.GetInstance().GetCurSecond();
        ISingleton<MallMgr>.Instance().SaveMallData();
        MallMarketUI market = OpenMarket(0);
        MallMgr mall = ISingleton<MallMgr>.Instance();
        Assert.Empty(Slots(market.ShopList));
        Assert.False(market.TipsList[0].activeSelf);
        Assert.False(market.TipsList[1].activeSelf);

        Tap(market, "CloseButton");
        // An entry added straight to MallList shows on reopening without a redraw, since the stamp
        // is still current.
        mall.MallList.Add(new SellItem { id = 1005, num = 3, price = 30, type = MoneyType.MoneyType_Diamond });
        UIManager.Instance.ShowWindow(WindowID.MallMarketUI, true);
        market = (MallMarketUI)UIManager.Instance.CurShowWnd;
        Assert.Equal(new List<string> { "1005" }, Slots(market.ShopList));
        Assert.True(market.TipsList[0].activeSelf);

        Tap(market, "CloseButton");
        // Moving the stamp back 86400 seconds, one day, makes the next opening redraw the stock.
        mall.LastUpdateTime -= 86400;
        UIManager.Instance.ShowWindow(WindowID.MallMarketUI, true);
        market = (MallMarketUI)UIManager.Instance.CurShowWnd;
        Assert.Equal(ISingleton<MallMgr>.Instance().MallList.Count, Slots(market.ShopList).Count);
        Assert.True(Slots(market.ShopList).Count > 1);
    }
}
