/*
 * Plays the expedition, honor, activity and codex windows as a player would. Each window is opened
 * from its main city icon after TestGame.LogIn, and children found by path are tapped. The tests
 * then check currencies, bag counts, manager state and label texts. Some tests set ExpeditionMgr
 * or ActivityMgr state first, and several call TestGame.Restart to check what survives a new
 * start, fetching the manager again from ISingleton afterwards. Tips collects the shown notices by
 * object name so a test can look for a given message. The activity time checks move LastLoginTime
 * relative to DateTime.Now and step the loop with PlayerLoop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Area J: expedition, honor, activities and the codex, opened from the main city and clicked as
/// the player does.
/// </summary>
public class ExpeditionAndActivityTests : PlayedGameTest
{
    /// <summary>Starts and logs in past the guide.</summary>
    private static MainCityUI Login()
    {
        return TestGame.LogIn();
    }

    /// <summary>Logs in and taps the main city icon of the window.</summary>
    private static T Open<T>(WindowID id) where T : UIWndBase
    {
        MainCityUI city = Login();
        // The icon slot comes from the window table's IconPosOrder for the given window id.
        ExecuteEvents.Tap(city.IconBtnList[DicDataManager.GetInstance().dic_UIManager[(int)id].IconPosOrder].gameObject);
        return (T)UIManager.Instance.CurShowWnd;
    }

    private static GameObject Child(Component c, string path)
    {
        // A missing path makes Find return null, and the access then throws, failing the test at
        // the lookup.
        return c.transform.Find(path).gameObject;
    }

    private static string TextOf(Component c, string path)
    {
        return Child(c, path).GetComponent<Text>().text;
    }

    private static void Tap(Component c, string path)
    {
        ExecuteEvents.Tap(Child(c, path));
    }

    private static List<string> Tips()
    {
        var texts = new List<string>();
        foreach (GameObject go in PlayerLoop.AllGameObjects())
        {
            // Each object named CommonTip is a shown notice; its Text is collected.
            if (go.name == "CommonTip") texts.Add(go.GetComponent<Text>().text);
        }
        return texts;
    }

    [Fact]
    public void ExpeditionShowsTheStageGivesTheDailyAwardOnceAndStartsABattle()
    {
        ExpeditionUI ui = Open<ExpeditionUI>(WindowID.ExpeditionUI);
        // A fresh expedition starts at level 1 with stage 0 as the current battle.
        Assert.Equal("1 乌桓部落", TextOf(ui, "LevelName"));
        Assert.True(Child(ui, "EnemyList_0/CurBattle").activeSelf);
        Assert.False(Child(ui, "EnemyList_1/CurBattle").activeSelf);
        // Stage 2's frame sprite marks its enemy quality.
        Assert.Equal("pinzhikuang5", Child(ui, "EnemyList_2/EnemyQuality").GetComponent<Image>().sprite.name);

        Tap(ui, "GetDailyAwardBtn");
        // The level 1 daily award is 1000 coins and two of item 2011.
        Assert.Equal(1000, ISingleton<GameDataMgr>.Instance().Coin);
        Assert.Equal(2, ISingleton<ItemDataMgr>.Instance().GetItemNumByID(2011));
        Assert.Equal("已领取", TextOf(ui, "GetDailyAwardBtn/Label"));
        // A second tap on the claimed button pays nothing.
        Tap(ui, "GetDailyAwardBtn");
        Assert.Equal(1000, ISingleton<GameDataMgr>.Instance().Coin);

        // Stage 1 is not yet current, so tapping it keeps the expedition window.
        Tap(ui, "EnemyList_1");
        Assert.Same(ui, UIManager.Instance.CurShowWnd);
        Tap(ui, "EnemyList_0");
        // Stage 0 starts the battle, hiding the expedition window and loading level 1's enemies.
        Assert.Equal(WindowID.BattleUI, UIManager.Instance.CurShowWnd.wndID);
        Assert.False(ui.gameObject.activeSelf);
        Assert.Equal(BattleType.Expedition, ISingleton<BattleManager>.Instance().CurBattleType);
        Assert.Equal("52001", ISingleton<EnemyDataMgr>.Instance().BattleEnemyList[2]);
        Assert.Equal(1, ISingleton<EnemyDataMgr>.Instance().BattleLevel);
    }

    [Fact]
    public void LevelAwardIsClaimedThroughShowGoodsOnlyWhenAllFiveAreBeatenAndRaisesTheLevel()
    {
        ExpeditionUI ui = Open<ExpeditionUI>(WindowID.ExpeditionUI);
        Tap(ui, "LevelAwardButton");
        ShowGoodsUI goods = (ShowGoodsUI)UIManager.Instance.CurShowWnd;
        Assert.Equal(new[] { "关卡奖励", "过关成功可领取以下物品" }, new[] { goods.Title.text, goods.TipText.text });
        Assert.Equal("500", goods.ItemList[0].Count.text);
        // No stage is beaten yet, so the award cannot be claimed and the tap pays nothing.
        Assert.False(goods.GetButton.interactable);
        Tap(goods, "GetButton");
        Assert.Equal(0, ISingleton<GameDataMgr>.Instance().Coin);
        Tap(goods, "CloseButton");
        Assert.Same(ui, UIManager.Instance.CurShowWnd);

        // Five honor calls give 50 honor and leave all five stages beaten, as the dead icon on the
        // last stage shows.
        for (int i = 0; i < 5; i++) ISingleton<ExpeditionMgr>.Instance().SetCurHonorValue();
        Assert.Equal("50", TextOf(ui, "HonorNum"));
        Assert.Equal("Role_dead", Child(ui, "EnemyList_4/EnemyIcon").GetComponent<Image>().sprite.name);
        Tap(ui, "LevelAwardButton");
        goods = (ShowGoodsUI)UIManager.Instance.CurShowWnd;
        Assert.True(goods.GetButton.interactable);
        Tap(goods, "GetButton");
        // One frame passes before the level change is read.
        PlayerLoop.Frame();

        Assert.Same(ui, UIManager.Instance.CurShowWnd);
        // The level award paid 500 coins and 5 gold.
        Assert.Equal(new[] { 500, 5 }, new[] { ISingleton<GameDataMgr>.Instance().Coin, ISingleton<GameDataMgr>.Instance().Gold });
        Assert.Equal("2 鲜卑部落", TextOf(ui, "LevelName"));
        // Level 2's daily award is 2000 coins, twice level 1's.
        Assert.Equal("2000", TextOf(ui, "DailyAwards_0/Count"));
        TestGame.Restart();
        // Level, stage and honor persist across a restart.
        Assert.Equal(new[] { 2, 0, 50 }, new[] { ISingleton<ExpeditionMgr>.Instance().CurLevel,
            ISingleton<ExpeditionMgr>.Instance().CurEnemy, ISingleton<ExpeditionMgr>.Instance().HonorValue });
    }

    [Fact]
    public void DailyAwardOpensAgainOnANewDayScaledByLevelAndTheLastStageStaysAtOneHundred()
    {
        ExpeditionMgr mgr = ISingleton<ExpeditionMgr>.Instance();
        // At level 3, a last claim one day back reopens the daily award.
        mgr.SetCurLevel(3);
        mgr.SetGetDailyAwardTime(DateTime.Now.AddDays(-1));
        ExpeditionUI ui = Open<ExpeditionUI>(WindowID.ExpeditionUI);
        Assert.Equal("领取", TextOf(ui, "GetDailyAwardBtn/Label"));
        Tap(ui, "GetDailyAwardBtn");
        GetItemTips got = UnityEngine.Object.FindObjectOfType<GetItemTips>();
        // Amounts scale with the level: 3000 coins against 1000 at level 1.
        Assert.Equal(new[] { "3000", "150", "3", "6" }, got.ItemList.Take(4).Select(i => i.Count.text));
        Assert.Equal(new[] { 3000, 150 }, new[] { ISingleton<GameDataMgr>.Instance().Coin, ISingleton<GameDataMgr>.Instance().Soul });
        // Once claimed, the button is disabled.
        Assert.False(Child(ui, "GetDailyAwardBtn").GetComponent<Button>().interactable);

        ISingleton<ExpeditionMgr>.Instance().SetCurLevel(100);
        // Level 100 with all five stages beaten is the last stage.
        ISingleton<ExpeditionMgr>.Instance().SetCurEnemyValue(5);
        UIManager.Instance.SendMsg(WindowID.ExpeditionUI, WindowMsgID.UpdateExpeditionUI);
        Tap(ui, "LevelAwardButton");
        Tap(UIManager.Instance.CurShowWnd, "GetButton");
        // Claiming there keeps the level at 100 and resets the stage to 0 instead of moving on.
        Assert.Equal(new[] { 100, 0 }, new[] { ISingleton<ExpeditionMgr>.Instance().CurLevel, ISingleton<ExpeditionMgr>.Instance().CurEnemy });
        Assert.Contains("恭喜您远征胜利！", Tips());
        // The final level's award adds 50000 coins to the 3000 from the daily award.
        Assert.Equal(3000 + 50000, ISingleton<GameDataMgr>.Instance().Coin);
    }

    [Fact]
    public void HonorTitlesAreClaimedOnceEachWhenTheHonorIsReached()
    {
        // The honor reaches 50 before the window opens.
        for (int i = 0; i < 5; i++) ISingleton<ExpeditionMgr>.Instance().SetCurHonorValue();
        ExpeditionUI ui = Open<ExpeditionUI>(WindowID.ExpeditionUI);
        Tap(ui, "HonorButton");
        HonorUI honor = (HonorUI)UIManager.Instance.CurShowWnd;
        HonorItem first = Child(honor, "mScroll/HonorItem_0").GetComponent<HonorItem>();
        HonorItem second = Child(honor, "mScroll/HonorItem_1").GetComponent<HonorItem>();
        // The first title needs 50, so it shows total and target 50 and can be claimed.
        Assert.Equal(new[] { "50", "50", "领取" }, new[] { first.TotalHonorVal.text, first.TargetHonorVal.text, first.ButtonText.text });
        Assert.Equal("未领取", second.ButtonText.text);
        // The second title is not reached, so tapping it pays nothing.
        ExecuteEvents.Tap(second.gameObject);
        Assert.Equal(0, ISingleton<GameDataMgr>.Instance().Coin);

        ExecuteEvents.Tap(first.gameObject);
        // Tapping twice pays only once.
        ExecuteEvents.Tap(first.gameObject);
        Assert.Equal(new[] { 1000, 50 }, new[] { ISingleton<GameDataMgr>.Instance().Coin, ISingleton<GameDataMgr>.Instance().Soul });
        Assert.Equal(new[] { 2, 5 }, new[] { ISingleton<ItemDataMgr>.Instance().GetItemNumByID(1001), ISingleton<ItemDataMgr>.Instance().GetItemNumByID(2011) });
        Tap(honor, "CloseButton");
        Tap(ui, "HonorButton");
        first = Child(UIManager.Instance.CurShowWnd, "mScroll/HonorItem_0").GetComponent<HonorItem>();
        Assert.Equal("已领取", first.ButtonText.text);
        // Reopened, the first title shows as claimed and is disabled.
        Assert.False(first.GetButton.interactable);
    }

    [Fact]
    public void ActivityListShowsEveryActivityAndARowOpensItsWindow()
    {
        ActivityUI ui = Open<ActivityUI>(WindowID.ActivityUI);
        int i = 0;
        // Rows appear in the table's order, named ActivityItem_ plus their index.
        foreach (dbc.Activity row in DicDataManager.GetInstance().dic_Activity.Values)
        {
            ActivityItem item = Child(ui, "mScroll/ActivityItem_" + i++).GetComponent<ActivityItem>();
            Assert.Equal(new[] { row.Name, row.Explain1, row.Explain2 }, new[] { item.Titile.text, item.Dec.text, item.Type.text });
        }
        // Row 6 opens the VIP window and hides the activity list.
        Tap(ui, "mScroll/ActivityItem_6");
        Assert.Equal(WindowID.VipUI, UIManager.Instance.CurShowWnd.wndID);
        Assert.False(ui.gameObject.activeSelf);
    }

    [Fact]
    public void LoginStreakGrowsOncePerDayToSevenAndAClockTurnedBackFreezesItUntilARecharge()
    {
        ActivityMgr act = ISingleton<ActivityMgr>.Instance();
        act.TimeLevel = 4;
        act.LastLoginTime = DateTime.Now.AddDays(-1);
        act.SaveActivityData();
        TestGame.Restart();
        act = ISingleton<ActivityMgr>.Instance();
        // A login one day later raises the login day to 2 and drops TimeLevel from 4 to 1.
        Assert.Equal(new[] { 2, 1 }, new[] { act.LoginDay, (int)act.TimeLevel });
        TestGame.Restart();
        // A second start on the same day does not count again.
        Assert.Equal(2, ISingleton<ActivityMgr>.Instance().LoginDay);
        act = ISingleton<ActivityMgr>.Instance();
        act.LoginDay = 7;
        act.LastLoginTime = DateTime.Now.AddDays(-1);
        act.SaveActivityData();
        TestGame.Restart();
        // At 7, a new day does not raise the streak further.
        Assert.Equal(7, ISingleton<ActivityMgr>.Instance().LoginDay);

        // Last login 21 hours ahead of the clock: the clock was turned back.
        act = ISingleton<ActivityMgr>.Instance();
        act.LoginDay = 3;
        act.LastLoginTime = DateTime.Now.AddHours(21);
        act.SaveActivityData();
        TestGame.Restart();
        // Two starts with the clock behind count one freeze, not two, and leave the login day at
        // 3.
        TestGame.Restart();
        act = ISingleton<ActivityMgr>.Instance();
        Assert.Equal(new[] { 1, 3 }, new[] { act.FreezeCount, act.LoginDay });
        Assert.True(act.IsChangeTime);
        // With one freeze, a recharge of 6 lifts it.
        act.AddRecharge(6);
        Assert.False(act.IsChangeTime);
        act.FreezeCount = 2;
        act.SetChangeTime(true);
        // With two freezes, 6 is not enough; the further 128 lifts it.
        act.AddRecharge(6);
        Assert.True(act.IsChangeTime);
        act.AddRecharge(128);
        Assert.False(act.IsChangeTime);
        // Every recharge counts toward the total: 6 + 6 + 128 = 140.
        Assert.Equal(140, act.RechargeTotal);
    }

    [Fact]
    public void OnlineCheckCountsPlayTimeAndWarnsAfterTwentyHoursThenFreezesOnTheThirdTime()
    {
        Login();
        ActivityMgr act = ISingleton<ActivityMgr>.Instance();
        // Thirty frames add about one second of play time.
        PlayerLoop.Run(30);
        Assert.InRange(act.DurTime, 0.9f, 1.1f);

        // Moving the login back 21 hours, past the twenty-hour limit, makes the next frame show
        // the timeout notice with information text 115.
        act.LastLoginTime = DateTime.Now.AddHours(-21);
        PlayerLoop.Frame();
        ItemShowInfoTips tips = UnityEngine.Object.FindObjectOfType<ItemShowInfoTips>();
        Assert.Equal(new[] { "在线超时", DicDataManager.GetInstance().dic_Information[115].TEXT }, new[] { tips.Title.text, tips.Content.text });
        Assert.Equal(1, act.ChangeCount);
        Assert.False(act.IsChangeTime);
        // Another frame without moving the time again does not count a second warning.
        PlayerLoop.Frame();
        Assert.Equal(1, act.ChangeCount);
        for (int i = 0; i < 2; i++)
        {
            // Two more such moves make three warnings in all, which sets IsChangeTime and counts
            // one freeze.
            act.LastLoginTime = DateTime.Now.AddHours(-21);
            PlayerLoop.Frame();
        }
        Assert.True(act.IsChangeTime);
        Assert.Equal(new[] { 3, 1 }, new[] { act.ChangeCount, act.FreezeCount });
    }

    [Fact]
    public void TheLastClaimOfSignInLoginRechargeAndRankGiftsFinishesItsActivity()
    {
        ActivityMgr act = ISingleton<ActivityMgr>.Instance();
        // Twenty-nine sign-ins and login day 6 leave both activities open; the 30th sign-in and
        // day 7 finish them.
        for (int i = 0; i < 29; i++) act.QiandaoSucceed();
        act.LoginGet(6);
        Assert.False(act.ActivityFinishState[(int)ActivityType.Qiandao] || act.ActivityFinishState[(int)ActivityType.Login]);
        act.QiandaoSucceed();
        // The claim lists are indexed from 0, so the claims for 7, 12 and 10 land at 6, 11 and 9,
        // and the earlier claim for 6 lands at 5.
        act.LoginGet(7);
        act.RechargeGet(12);
        act.JunxianGet(10);
        for (int i = 0; i < 7; i++) act.SetTimeLevel();
        act.SetVip();

        // The restart shows that the finish states and claims were saved.
        TestGame.Restart();
        act = ISingleton<ActivityMgr>.Instance();
        foreach (ActivityType type in new[] { ActivityType.Qiandao, ActivityType.Login, ActivityType.FirseRecharge, ActivityType.Junxian })
        {
            Assert.True(act.ActivityFinishState[(int)type], type.ToString());
        }
        Assert.Equal(new[] { 30, 6, 30 }, new[] { act.QiandaoTotalDay, (int)act.TimeLevel, act.RechargeTotal });
        Assert.True(act.LoginGetList[5] && act.RechargeGetList[11] && act.JunxianGetList[9]);
        // SetVip shows the lifetime VIP notice.
        Assert.Contains("恭喜您成为终身VIP", Tips());
    }

    /// <summary>The names of the codex cells shown, in order.</summary>
    private static List<string> Cells(IllustratedUI ui)
    {
        var names = new List<string>();
        foreach (Transform cell in ui.ScollView.ITypeScroll.transform)
        {
            // Only active cells count, so the list matches what the codex shows.
            if (cell.gameObject.activeSelf) names.Add(cell.name);
        }
        return names;
    }

    private static int CountOf(ItemType type, uint showType)
    {
        // Counts table rows with both the type and the show type, the denominator of the codex
        // total.
        return DicDataManager.GetInstance().dic_Item.Values.Count(i => i.Type == (uint)type && i.ShowType == showType);
    }

    [Fact]
    public void CodexListsItemsByTypeAndShowTypeWithTheUnlockedCountAndTipsForHeldHeroes()
    {
        // The player gets item 62103, the piece shown for hero 42103, and equipment 3001.
        ISingleton<ItemDataMgr>.Instance().GMGetItem(62103, 1, false);
        ISingleton<ItemDataMgr>.Instance().GMGetItem(3001, 1, false);
        IllustratedUI ui = Open<IllustratedUI>(WindowID.IllustratedUI);
        // The first role tab counts one unlocked hero out of every show type 1 role.
        Assert.Equal("总计 1/" + CountOf(ItemType.Role, 1), ui.TotalCount.text);
        Assert.Contains("42101", Cells(ui));
        Assert.Equal("icon_weizhi", Child(ui.ScollView.ITypeScroll, "item").GetComponent<ItemUI>().Icon.sprite.name);

        // A hero known from its piece alone shows the piece.
        ExecuteEvents.Tap(Child(ui, "ShowTags/ShowTag2"));
        Assert.Contains("42103", Cells(ui));
        Assert.Equal("icon_62103", Child(ui.ScollView.ITypeScroll, "42103").GetComponent<ItemUI>().Icon.sprite.name);
        // The total follows the selected show tab, here show type 2.
        Assert.Equal("总计 1/" + CountOf(ItemType.Role, 2), ui.TotalCount.text);

        ExecuteEvents.Tap(Child(ui, "EquipTag"));
        // Switching to equipment selects the first show tab and shows a fourth one.
        Assert.True(Child(ui, "ShowTags/ShowTag1").GetComponent<Toggle>().isOn && Child(ui, "ShowTags/ShowTag4").activeSelf);
        // The 3001 piece is the one unlocked weapon.
        Assert.Equal(new[] { "武器", "总计 1/" + CountOf(ItemType.Equip, 1) }, new[] { TextOf(ui, "ShowTags/ShowTag1/ToggleName"), ui.TotalCount.text });
        // Choosing the equipment tab turns the role tab off.
        Assert.False(Child(ui, "RoleTag").GetComponent<Toggle>().isOn);
        ExecuteEvents.Tap(Child(ui, "EnemyTag"));
        // Three enemy kinds: the boss tab shows, the fourth does not.
        Assert.True(Child(ui, "ShowTags/ShowTag3").activeSelf && !Child(ui, "ShowTags/ShowTag4").activeSelf);
        Assert.Equal("首领", TextOf(ui, "ShowTags/ShowTag3/ToggleName"));
        // No enemy is unlocked yet.
        Assert.Equal("总计 0/" + CountOf(ItemType.Enemy, 1), ui.TotalCount.text);

        ExecuteEvents.Tap(Child(ui, "RoleTag"));
        ExecuteEvents.Tap(Child(ui.ScollView.ITypeScroll, "item"));
        // Tapping the cell named item opens no hero tips, while tapping 42101 opens them for that
        // id.
        Assert.Null(UnityEngine.Object.FindObjectOfType<ItemRoleDevTips>());
        ExecuteEvents.Tap(Child(ui.ScollView.ITypeScroll, "42101"));
        Assert.Equal(42101u, UnityEngine.Object.FindObjectOfType<ItemRoleDevTips>().itemInfo.Id);
    }
}
