/*
 * Plays the tavern draws, the hero pools and the resource ground by opening them from the main
 * city icons and tapping buttons by name. Each test starts on a new played game with
 * UnityEngine.Random seeded. Drops are read from the GetItemTips window and checked against the
 * bag and against what a draw type may give. The draw counters, free timers and pool stamps live
 * in the BarMgr, CopyCatMgr, GameDataMgr and ItemDataMgr singletons. Tests move those stored
 * timestamps back to make time pass, and TestGame.Restart shows which values were saved.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Area F: the tavern cards and draws, the hero pool and the resource ground, opened from the main
/// city's icons and clicked as the player does. Draws are random: the tests check what holds for
/// every draw, or seed UnityEngine.Random.
/// </summary>
public class TavernTests : PlayedGameTest
{
    public TavernTests()
    {
        // Runs after the PlayedGameTest constructor, so the new game already exists when the seed
        // is set; draws and pool rolls repeat from run to run.
        UnityEngine.Random.InitState(7);
    }

    private static BarMgr Bar
    {
        // Goes through Instance() on every read instead of caching, so after TestGame.Restart
        // clears the singleton fields these do not return the manager from before.
        get { return ISingleton<BarMgr>.Instance(); }
    }

    private static GameDataMgr Purse
    {
        get { return ISingleton<GameDataMgr>.Instance(); }
    }

    /// <summary>Opens the main city and taps the icon of the window.</summary>
    private static T Open<T>(WindowID id) where T : UIWndBase
    {
        // The main city is shown and given a frame before its icon is tapped; the final cast
        // assumes the tap made a window of type T current.
        UIManager.Instance.ShowWindow(WindowID.MainCityUI);
        PlayerLoop.Frame();
        MainCityUI city = (MainCityUI)UIManager.Instance.CurShowWnd;
        // The icon is found through the table row whose key is the window id, at that row's
        // IconPosOrder.
        ExecuteEvents.Tap(city.IconBtnList[DicDataManager.GetInstance().dic_UIManager[(int)id].IconPosOrder].gameObject);
        PlayerLoop.Frame();
        return (T)UIManager.Instance.CurShowWnd;
    }

    private static void Tap(string name)
    {
        // GameObject.Find sees only active objects, so the button must be visible; the frame lets
        // the tap's effects run.
        ExecuteEvents.Tap(GameObject.Find(name));
        PlayerLoop.Frame();
    }

    /// <summary>The drops the last GetItemTips shows (its active slots), then closes it.</summary>
    private static List<uint> TakeDrops()
    {
        GetItemTips tips = GameObject.Find("GetItemTips").GetComponent<GetItemTips>();
        var ids = new List<uint>();
        foreach (ItemUI item in tips.ItemList)
        {
            // Inactive slots are skipped, so a single draw yields one id and a ten-draw yields
            // ten.
            if (item.gameObject.activeSelf) ids.Add(item.mID);
        }
        Tap("GetItemTips");
        // Tapping the tips closes it, so the next draw's GetItemTips is found fresh.
        Assert.Null(GameObject.Find("GetItemTips"));
        return ids;
    }

    private static int Count(uint id)
    {
        int num = 0;
        foreach (ItemInfo info in ISingleton<ItemDataMgr>.Instance().Itemlist)
        {
            // Sums num over every stack with the id, so 0 means the bag holds none.
            if (info.Id == id) num += info.num;
        }
        return num;
    }

    /// <summary>What a draw of the type may give: its random items, its pool heroes and their pieces.</summary>
    private static bool CanDrop(BarType type, uint id)
    {
        List<uint> pool = Bar.GetList(type);
        dbc.RandomItem random;
        // An id counts as a random drop only if its RandomItem row has a positive weight for the
        // draw type: barNum for Coin, barNum2 for Gold.
        bool isRandom = DicDataManager.GetInstance().dic_RandomItem.TryGetValue(id, out random)
            && (type == BarType.Coin ? random.barNum : random.barNum2) > 0;
        // The id - 20000 check accepts pieces of pool heroes; for example, 62102 passes when 42102
        // is in the pool.
        return isRandom || pool.Contains(id) || pool.Contains(id - 20000);
    }

    [Fact]
    public void TavernCardsShowTicketsFirstTenMarkAndTheFreeTimer()
    {
        ISingleton<ItemDataMgr>.Instance().GMGetItem(2211, 3, false);
        ISingleton<ItemDataMgr>.Instance().GMGetItem(2214, 1, false);
        // Starting the gold timer makes the diamond single draw paid; the coin one stays free.
        Bar.SetLastUpdate(BarType.Gold);
        BarUI bar = Open<BarUI>(WindowID.BarUI);

        BarItemUI coin = bar.BarItemCoin, gold = bar.BarItemGold;
        // The three 2211 items and the one 2214 item show as the coin card's first count and the
        // diamond card's second.
        Assert.Equal(new[] { "点击查看黄金武将池", "3", "0" }, new[] { coin.Dec.text, coin.Num1.text, coin.Num2.text });
        Assert.Equal(new[] { "点击查看钻石武将池", "0", "1" }, new[] { gold.Dec.text, gold.Num1.text, gold.Num2.text });
        // Both first-ten marks show because no ten-draw has been made yet.
        Assert.True(coin.FirstImage.gameObject.activeSelf && gold.FirstImage.gameObject.activeSelf);
        Assert.Equal(new[] { "本次免费", "今日剩余次数 5/5" }, new[] { coin.BarOneItem.DurTime.text, coin.BarOneItem.TimesText.text });
        Assert.Equal("10次后必得钻石池武将", gold.BarOneItem.TimesText.text);
        Assert.Equal("十连必得黄金池武将", coin.BarTenItem.Dec.text);
        // The coin ten-draw has no ticket and shows its price; the diamond one shows its ticket.
        Assert.True(coin.BarTenItem.TenMoneyUI.gameObject.activeSelf);
        Assert.Equal("9000", coin.BarTenItem.TenMoneyUI.Num.text);
        Assert.True(gold.BarTenItem.ItemIcon.activeSelf && !gold.BarTenItem.TenMoneyUI.gameObject.activeSelf);

        PlayerLoop.Run(20);
        // The pattern allows the countdown to have passed a second boundary during the 20 frames.
        Assert.Matches(@"^(24:00:00|23:59:\d\d)后免费$", gold.BarOneItem.DurTime.text);
    }

    [Fact]
    public void DrawsPayFreeThenTicketThenMoneyGrantWhatTheyShowAndSaveTheirCounters()
    {
        ISingleton<ItemDataMgr>.Instance().GMGetItem(2211, 1, false);
        Purse.AddMoneyByType(MoneyType.MoneyType_Coin, 1000, null, false);
        // These amounts are just enough for the draws below: coins and diamonds both end at 0.
        Purse.AddMoneyByType(MoneyType.MoneyType_Diamond, 900, null, false);
        BarUI bar = Open<BarUI>(WindowID.BarUI);

        // Free, then the ticket, then 1000 coins: each one drop the bag received.
        for (int i = 0; i < 3; i++)
        {
            Tap("CoinOne");
            List<uint> drops = TakeDrops();
            Assert.Single(drops);
            Assert.True(CanDrop(BarType.Coin, drops[0]));
            Assert.True(Count(drops[0]) > 0);
        }
        Assert.Equal(0, Count(2211));
        Assert.Equal(0, Purse.Coin);
        // Three draws leave the daily count at 1, so only one of them counted toward the five.
        Assert.Equal(1, Bar.GetTimes(BarType.Coin));
        Assert.Equal("今日剩余次数 4/5", bar.BarItemCoin.BarOneItem.TimesText.text);

        // The first diamond ten-draw: nine drops and the configured hero last; the mark goes.
        Tap("GoldTen");
        List<uint> ten = TakeDrops();
        Assert.Equal(10, ten.Count);
        // The first diamond ten-draw puts the configured reward of Bar row 4 in the last slot.
        Assert.Equal(DicDataManager.GetInstance().dic_Bar[4].Reward, ten[9]);
        Assert.All(ten, id => Assert.True(CanDrop(BarType.Gold, id)));
        Assert.Equal(0, Purse.Gold);
        Assert.False(bar.BarItemGold.FirstImage.gameObject.activeSelf);

        TestGame.Restart();
        Assert.False(Bar.IsFirst(BarType.Gold));
        Assert.True(Bar.IsFirst(BarType.Coin));
        Assert.Equal(1, Bar.GetTimes(BarType.Coin));
        // After the restart the coin timer started by the free draw is still running, so the next
        // draw is not free.
        Assert.False(Bar.IsFree(BarType.Coin));
    }

    [Fact]
    public void DrawsWithoutMoneyAreRefusedAndChangeNothing()
    {
        Bar.SetLastUpdate(BarType.Coin);
        // With both timers started and no tickets or money, every draw is refused.
        Bar.SetLastUpdate(BarType.Gold);
        Open<BarUI>(WindowID.BarUI);
        int items = ISingleton<ItemDataMgr>.Instance().Itemlist.Count;

        Tap("CoinOne");
        Tap("CoinTen");
        Tap("GoldOne");
        Tap("GoldTen");

        Assert.Equal(new[] { "银币不足", "银币不足", "钻石不足", "钻石不足" }, TestGame.TipTexts());
        Assert.Null(GameObject.Find("GetItemTips"));
        // A refused draw grants nothing and leaves the gold counter and first flag unchanged.
        Assert.Equal(items, ISingleton<ItemDataMgr>.Instance().Itemlist.Count);
        Assert.Equal(0, Bar.GetTimes(BarType.Gold));
        Assert.True(Bar.IsFirst(BarType.Gold));
    }

    [Fact]
    public void TheTenthDiamondSingleDrawIsAPoolHeroAndRestartsTheCount()
    {
        Bar.SetLastUpdate(BarType.Gold);
        Purse.AddMoneyByType(MoneyType.MoneyType_Diamond, 1000, null, false);
        BarUI bar = Open<BarUI>(WindowID.BarUI);

        for (int i = 0; i < 9; i++)
        {
            Tap("GoldOne");
            TakeDrops();
        }
        // After nine draws the text announces that the next one is the guaranteed pool hero.
        Assert.Equal("本次必得钻石池武将", bar.BarItemGold.BarOneItem.TimesText.text);
        Tap("GoldOne");
        Assert.Contains(TakeDrops()[0], Bar.GetList(BarType.Gold));
        Assert.Equal(0, Bar.GetTimes(BarType.Gold));
        // The diamonds end at 0, so the ten single draws used all 1000.
        Assert.Equal(0, Purse.Gold);
    }

    [Fact]
    public void CoinFreeDrawsStopAfterFiveADayAndANewDayClearsTheCount()
    {
        BarUI bar = Open<BarUI>(WindowID.BarUI);
        BarOneItemUI one = bar.BarItemCoin.BarOneItem;
        for (int i = 0; i < 5; i++)
        {
            if (i > 0)
            {
                // The free timer runs out: the next frame that refreshes it makes the draw free again.
                Assert.Matches(@"^00:0[45]:\d\d后免费$", one.DurTime.text);
                Bar.GetBarDataByType(BarType.Coin).lastUpdateTime -= 300;
                PlayerLoop.Run(20);
                Assert.Equal("本次免费", one.DurTime.text);
                // Opened again before the draw, the earned draw is still free.
                bar.Close();
                PlayerLoop.Frame();
                bar = Open<BarUI>(WindowID.BarUI);
                one = bar.BarItemCoin.BarOneItem;
                // Reopening the window keeps the draw free, so the free state comes from the
                // stored stamp and not from the old window.
                Assert.Equal("本次免费", one.DurTime.text);
            }
            Tap("CoinOne");
            TakeDrops();
            PlayerLoop.Run(20);
        }
        Assert.Equal(5, Bar.GetTimes(BarType.Coin));
        Assert.False(one.TimesText.gameObject.activeSelf);
        // After five free draws the free count text hides and the price shows; with no coins, the
        // next draw is refused.
        Assert.True(one.OneMoneyUI.gameObject.activeSelf);
        Tap("CoinOne");
        Assert.Equal(new[] { "银币不足" }, TestGame.TipTexts());

        // Moving the counter's stamp back a day makes the reopened window clear the count to 0 of
        // 5.
        Bar.GetBarDataByType(BarType.Coin).LastUpdateTimesTime -= 24 * 3600;
        bar.Close();
        PlayerLoop.Frame();
        bar = Open<BarUI>(WindowID.BarUI);
        Assert.Equal(0, Bar.GetTimes(BarType.Coin));
        Assert.Equal("今日剩余次数 5/5", bar.BarItemCoin.BarOneItem.TimesText.text);
    }

    [Fact]
    public void HeroPoolShowsTodaysHeroesAndRefreshesForDiamondsOrANewDay()
    {
        Open<BarUI>(WindowID.BarUI);
        Tap("GoldPool");
        BarPoolUI pool = (BarPoolUI)UIManager.Instance.CurShowWnd;
        List<uint> heroes = Bar.GetList(BarType.Gold);
        Assert.Equal(new[] { "今日钻石武将池", "100" }, new[] { pool.TitleName.text, pool.PriceText.text });
        // The gold pool holds exactly these two heroes, and the window lists them in GetList
        // order.
        Assert.Equal(new uint[] { 42102, 42104 }, new SortedSet<uint>(heroes));
        Assert.Equal(heroes.ToArray(), new[] { pool.ItemList[0].mID, pool.ItemList[1].mID });

        int stamp = Bar.GetPoolLastUpdate(BarType.Gold);
        Tap("UpdatePool");
        // Refreshing without 100 diamonds is refused with a tip.
        Assert.Equal(new[] { "钻石不足" }, TestGame.TipTexts());
        Purse.AddMoneyByType(MoneyType.MoneyType_Diamond, 100, null, false);
        // The stamp is moved 10 s back before the paid refresh, which spends all 100 diamonds and
        // leaves a stamp no older than the first.
        Bar.GetBarDataByType(BarType.Gold).LastPoolUpdateTime = stamp - 10;
        Tap("UpdatePool");
        Assert.Equal(0, Purse.Gold);
        Assert.True(Bar.GetPoolLastUpdate(BarType.Gold) >= stamp);

        // A pool from before today's midnight is rolled again when the pool opens.
        Tap("ClosePool");
        // A stamp of 1 lies before today's midnight, so opening the coin pool rolls it again and
        // stores a newer stamp.
        Bar.GetBarDataByType(BarType.Coin).LastPoolUpdateTime = 1;
        Tap("CoinPool");
        pool = (BarPoolUI)UIManager.Instance.CurShowWnd;
        Assert.Equal("今日黄金武将池", pool.TitleName.text);
        Assert.True(Bar.GetPoolLastUpdate(BarType.Coin) > 1);
        Assert.Equal(new uint[] { 42101, 42103 }, new SortedSet<uint>(Bar.GetList(BarType.Coin)));
    }

    [Fact]
    public void ResourceGroundCatchesAPoolMonsterOncePerTryAndFreeTimerAndResetsDaily()
    {
        CopycatUI ground = Open<CopycatUI>(WindowID.CopycatUI);
        CopyCatItemUI coin = ground.BarItemCoin;
        CopyCatMgr mgr = ISingleton<CopyCatMgr>.Instance();
        Assert.Equal(new[] { "金币资源场", "今日剩余次数 1/1", "本次免费" }, new[] { coin.Title.text, coin.TimesText.text, coin.DurTime.text });

        Tap("CoinChallenge");
        List<uint> caught = TakeDrops();
        Assert.Single(caught);
        Assert.Contains(caught[0], mgr.GetList(BarType.Coin));
        // Exactly one copy of a monster from the coin ground pool goes to the bag, and the single
        // daily try is used up.
        Assert.Equal(1, Count(caught[0]));
        Assert.Equal("今日剩余次数 0/1", coin.TimesText.text);
        PlayerLoop.Run(20);
        // The ground's free timer counts down from 12 hours.
        Assert.Matches(@"^(12:00:00|11:59:\d\d)后免费$", coin.DurTime.text);
        Tap("CoinChallenge");
        Assert.Equal(new[] { "今日挑战次数已用完" }, TestGame.TipTexts());

        // The pool: ten different monsters of the ground's rarity.
        Tap("CoinCatPool");
        BarPoolUI pool = (BarPoolUI)UIManager.Instance.CurShowWnd;
        Assert.Equal("今日SSSR怪物池", pool.TitleName.text);
        var monsters = new HashSet<uint>();
        foreach (ItemUI item in pool.ItemList)
        {
            monsters.Add(item.mID);
            // Every pool entry has Rare 5 in the Enemy table, and the ten entries are all
            // different.
            Assert.Equal(5, DicDataManager.GetInstance().dic_Enemy[item.mID].Rare);
        }
        Assert.Equal(10, monsters.Count);
        Tap("ClosePool");

        // A new day gives the tries back; the free timer keeps running.
        mgr.LastResetTimes -= 24 * 3600;
        ground.Close();
        PlayerLoop.Frame();
        coin = Open<CopycatUI>(WindowID.CopycatUI).BarItemCoin;
        Assert.Equal("今日剩余次数 1/1", coin.TimesText.text);
        Tap("CoinChallenge");
        // The try is refused while the free timer runs: the refusal shows two tips, the second
        // being the remaining time, and nothing drops.
        Assert.Matches(@"^(12:00:00|11:59:\d\d)后免费$", TestGame.TipTexts()[1]);
        Assert.Null(GameObject.Find("GetItemTips"));

        TestGame.Restart();
        // The count reset by the new day was saved as 0, and the timer still blocks a free try
        // after the restart.
        Assert.Equal(0, ISingleton<CopyCatMgr>.Instance().GetTims(BarType.Coin));
        Assert.False(ISingleton<CopyCatMgr>.Instance().IsFree(BarType.Coin));
    }
}
