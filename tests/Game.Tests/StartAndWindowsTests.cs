/*
 * Drives start-up, login, the main city, the guide, the tips and the window manager through the
 * frame loop and simulated taps. Each test begins on a fresh played game from PlayedGameTest. A
 * launcher object is added, frames run until the config tables load, and the start button is
 * tapped. Tests then read UIManager.CurShowWnd and window fields for texts and active states, and
 * use Live to tell a destroyed window from a hidden one. Some tests call TestGame.Restart to
 * reload the managers from the same save folder and check what was saved.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Area B: the launcher, login, main city, guide, tips and the window system, run as the player
/// runs them (launcher object, frames, taps).
/// </summary>
public class StartAndWindowsTests : PlayedGameTest
{
    /// <summary>
    /// Frames run after the launcher's first frame; the first test shows the table load is still
    /// under way at 40 of these and finished at this count.
    /// </summary>
    private const int LoadFrames = 90;

    private static GameManager StartLauncher()
    {
        GameManager launcher = new GameObject("GameManager").AddComponent<GameManager>();
        // After this frame the loading window is current: callers cast CurShowWnd to AssetCheckUI
        // straight away.
        PlayerLoop.Frame();
        return launcher;
    }

    /// <summary>Starts, loads and presses the start button.</summary>
    private static void Login()
    {
        StartLauncher();
        PlayerLoop.Run(LoadFrames);
        // Tapping StarButton signs in and replaces the loading window, so the cast must happen
        // before the tap.
        ExecuteEvents.Tap(((AssetCheckUI)UIManager.Instance.CurShowWnd).StarButton.gameObject);
        PlayerLoop.Frame();
    }

    /// <summary>
    /// Scans every object the frame loop knows and returns the first T found, or default(T) when
    /// none has one; a null result means the window was destroyed, not only hidden.
    /// </summary>
    private static T Live<T>()
    {
        foreach (GameObject go in PlayerLoop.AllGameObjects())
        {
            T found = go.GetComponent<T>();
            if (found != null) return found;
        }
        return default(T);
    }

    [Fact]
    public void LauncherShowsTheLoadingWindowWhoseBarFollowsTheTablesThenTheStartButton()
    {
        GameManager launcher = StartLauncher();
        AssetCheckUI loading = (AssetCheckUI)UIManager.Instance.CurShowWnd;
        // The start button stays hidden until loading finishes.
        Assert.False(loading.StarButton.gameObject.activeSelf);

        PlayerLoop.Run(40);
        // After 40 frames both the bar and the percent text sit mid-way (30–69%), so they follow
        // the table load rather than jumping to the end.
        Assert.InRange(loading.loadingBar.fillAmount, 0.3f, 0.7f);
        Assert.Matches(@"^加载配置表 [3-6]\d%$", loading.tips.text);
        Assert.False(launcher.bResourceInited);

        // Fifty more frames bring the total to LoadFrames, the same point Login reaches.
        PlayerLoop.Run(LoadFrames - 40);
        Assert.True(launcher.bResourceInited);
        Assert.Equal(1f, loading.loadingBar.fillAmount);
        Assert.Equal("加载配置表 100%", loading.tips.text);
        Assert.True(loading.StarButton.gameObject.activeSelf);
        Assert.False(loading.SliderPanel.activeSelf);
    }

    [Fact]
    public void StartButtonSignsInAndOpensTheMainCityWithTheGuideForANewPlayer()
    {
        // The guide is not finished on a fresh save, so the guide window ends up current on top of
        // the main city.
        Login();

        Assert.True(NtUniSdk.SdkU3d.IsLoggedIn);
        Assert.Equal(GameState.InGame, GameStateData.GetGameState());
        // The loading window is destroyed after sign-in, while the main city exists underneath the
        // guide.
        Assert.Null(Live<AssetCheckUI>());
        Assert.NotNull(Live<MainCityUI>());
        Assert.Equal(WindowID.GuidanceUI, UIManager.Instance.CurShowWnd.wndID);
    }

    [Fact]
    public void MainCityShowsTheFlaggedIconsAndTheMoneyAndFollowsItsMessages()
    {
        // With the guide finished beforehand, the start button leaves the main city as the current
        // window.
        ISingleton<GameDataMgr>.Instance().FinishGuid();
        Login();
        MainCityUI city = (MainCityUI)UIManager.Instance.CurShowWnd;
        PlayerLoop.Frame();

        Dictionary<int, dbc.UIManager> rows = DicDataManager.GetInstance().dic_UIManager;
        // Every table row flagged NeedShowInMainCityUI == 1 must have an active icon at its
        // IconPosOrder, bound to the window whose id equals the row ID.
        foreach (dbc.UIManager row in rows.Values)
        {
            if (row.NeedShowInMainCityUI == 1)
            {
                Assert.True(city.IconBtnList[row.IconPosOrder].gameObject.activeSelf);
                Assert.Equal((WindowID)row.ID, city.IconBtnList[row.IconPosOrder].mWid);
            }
        }
        // The icon of row 163 starts hidden; only the ShowVip message below shows it.
        GameObject vip = city.IconBtnList[rows[163].IconPosOrder].gameObject;
        Assert.False(vip.activeSelf);

        GameDataMgr purse = ISingleton<GameDataMgr>.Instance();
        purse.AddMoneyByType(MoneyType.MoneyType_Diamond, 30, null, false);
        purse.AddMoneyByType(MoneyType.MoneyType_Soul, 7, null, false);
        purse.AddMoneyByType(MoneyType.MoneyType_Coin, 500, null, false);
        // Diamonds show in the field named Gold, and coins in MoneyUI.Num; the fresh purse starts
        // empty, so the texts equal the amounts added.
        Assert.Equal(new[] { "30", "7", "500" }, new[] { city.Gold.text, city.Soul.text, city.MoneyUI.Num.text });

        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.ShowVip);
        Assert.True(vip.activeSelf);
        purse.CloseGuid();
        // CloseGuid hides the icon of row 132; the guide test sees the same icon hidden after
        // closing the guide window.
        Assert.False(city.IconBtnList[rows[132].IconPosOrder].gameObject.activeSelf);

        ExecuteEvents.Tap(city.IconBtnList[rows[(int)WindowID.OfficialUI].IconPosOrder].gameObject);
        Assert.Equal(WindowID.OfficialUI, UIManager.Instance.CurShowWnd.wndID);
        // Opening a window from an icon replaces the main city rather than overlaying it.
        Assert.False(city.gameObject.activeSelf);
    }

    [Fact]
    public void GuidePagesThroughSevenPagesAndClosingItHidesItsIconForGood()
    {
        Login();
        GuidanceUI guide = (GuidanceUI)UIManager.Instance.CurShowWnd;
        Dictionary<int, dbc.Information> info = DicDataManager.GetInstance().dic_Information;
        Assert.Equal("1 序言", guide.Title.text);
        Assert.Equal(info[113].TEXT, guide.Context.text);
        // The back button is hidden on the first page.
        Assert.False(guide.LastButton.gameObject.activeSelf);

        // Six taps move from page 1 to page 7.
        for (int i = 0; i < 6; i++) ExecuteEvents.Tap(guide.transform.Find("NextButton").gameObject);
        Assert.Equal(new[] { "7/7", "7 引导结束", "引导结束" }, new[] { guide.guidNum.text, guide.Title.text, guide.nextText.text });
        Assert.Equal(info[114].TEXT, guide.Context.text);
        ExecuteEvents.Tap(guide.LastButton.gameObject);
        Assert.Equal("6/7", guide.guidNum.text);
        // Going back to page 6 hides Context on that page.
        Assert.False(guide.Context.gameObject.activeSelf);

        ExecuteEvents.Tap(guide.transform.Find("CloseButton").gameObject);
        // Two frames let the guide be destroyed and the main city return as the active current
        // window.
        PlayerLoop.Run(2);
        MainCityUI city = (MainCityUI)UIManager.Instance.CurShowWnd;
        Assert.Null(Live<GuidanceUI>());
        Assert.True(city.gameObject.activeSelf);
        Assert.False(city.IconBtnList[DicDataManager.GetInstance().dic_UIManager[132].IconPosOrder].gameObject.activeSelf);

        // Restart reloads from the same save folder, so the closed-guide flags must have been
        // saved.
        TestGame.Restart();
        Assert.True(ISingleton<GameDataMgr>.Instance().IsCloseGuid);
        Assert.False(ISingleton<GameDataMgr>.Instance().IsGuid);
    }

    [Fact]
    public void TipsShowTextsByTextAndIdFightChangesAndRefusalsThenGoAway()
    {
        CommonTip tip = ISingleton<CommonTip>.Instance();
        tip.ShowTip("出征");
        tip.ShowTipsById(102, "银币x5");
        // Six calls give five tips: 100→120 shows the +20 gain, while 120→120 adds none.
        tip.ShowFight(100, 120);
        tip.ShowFight(120, 120);
        tip.ShowCoinNotEnough();
        tip.ShowGoldNotEnough(WindowID.MallUI);
        string got = string.Format(DicDataManager.GetInstance().dic_LanguageID[102].Text, "银币x5");
        Assert.Equal(new[] { "出征", got, "战力 +20", "银币不足", "钻石不足" }, TestGame.TipTexts());
        // After 46 frames every tip is gone.
        PlayerLoop.Run(46);
        Assert.Empty(TestGame.TipTexts());

        string content = DicDataManager.GetInstance().dic_Information[104].TEXT;
        TipsManager.GetInstance().LoadShowInfoTips("信息收集", content);
        ItemShowInfoTips info = Live<ItemShowInfoTips>();
        Assert.Equal(new[] { "信息收集", content }, new[] { info.Title.text, info.Content.text });
        PlayerLoop.Frame();
        // The frame before the tap lets the tip become tappable; the frame after it lets the
        // destroy take effect.
        ExecuteEvents.Tap(info.gameObject);
        PlayerLoop.Frame();
        Assert.Null(Live<ItemShowInfoTips>());
    }

    [Fact]
    public void MessageBoxAnswersOkOrCancelToItsCallbackAndCloses()
    {
        var answers = new List<MessageBoxEvent>();
        foreach (string button in new[] { "OK", "Cancel" })
        {
            // The callback appends each answer, so the list records the order of the two loop
            // passes: OK, then Cancel.
            UIManager.Instance.ShowMessageBox("是否消耗5女蜗石", MessageBoxType.Cancle_OK, answers.Add);
            GameObject box = GameObject.Find("MessageBox");
            Assert.Equal("是否消耗5女蜗石", box.transform.Find("Content").GetComponent<Text>().text);
            ExecuteEvents.Tap(box.transform.Find(button).gameObject);
            PlayerLoop.Frame();
            // Either button destroys the box after one frame.
            Assert.Null(GameObject.Find("MessageBox"));
        }
        Assert.Equal(new[] { MessageBoxEvent.OK, MessageBoxEvent.Cancel }, answers);
    }

    [Fact]
    public void WindowsReplaceOrOverlayTheCurrentOneAndOnlyOpenOnesGetMessages()
    {
        UIManager ui = UIManager.Instance;
        ui.ShowWindow(WindowID.TaskBagUI);
        UIWndBase first = ui.CurShowWnd;
        // Opening TreasureMapUI with the true flag hides TaskBagUI, while VipUI opened without it
        // leaves TreasureMapUI visible.
        ui.ShowWindow(WindowID.TreasureMapUI, true);
        UIWndBase second = ui.CurShowWnd;
        Assert.False(first.gameObject.activeSelf);
        ui.ShowWindow(WindowID.VipUI);
        Assert.True(second.gameObject.activeSelf);

        // Closing windows pops back through the stack in reverse order, reactivating the hidden
        // one, and the stack ends empty.
        ui.CloseWindow(WindowID.VipUI);
        Assert.Same(second, ui.CurShowWnd);
        ui.CloseWindow(WindowID.TreasureMapUI);
        Assert.Same(first, ui.CurShowWnd);
        Assert.True(first.gameObject.activeSelf);
        ui.CloseWindow(WindowID.TaskBagUI);
        Assert.Null(ui.CurShowWnd);

        ui.ShowWindow(WindowID.AssetCheckUI);
        AssetCheckUI loading = (AssetCheckUI)ui.CurShowWnd;
        ui.SendMsg(WindowID.AssetCheckUI, WindowMsgID.UpdateBar, new AssetCheckData { value = 0.25f, msg = "x" });
        Assert.Equal(0.25f, loading.loadingBar.fillAmount);
        ui.CloseWindow(WindowID.AssetCheckUI);
        // A message to a closed window has no effect: the start button stays hidden.
        ui.SendMsg(WindowID.AssetCheckUI, WindowMsgID.LoadFinish);
        Assert.False(loading.StarButton.gameObject.activeSelf);
    }

    [Fact]
    public void ViewCopiesGetTheirOwnFilledFieldsAndButtonBindings()
    {
        GuidanceUI first = ResourceManager.GetInstance().LoadUI("UI/GuidanceUI").GetComponent<GuidanceUI>();
        GuidanceUI second = ResourceManager.GetInstance().LoadUI("UI/GuidanceUI").GetComponent<GuidanceUI>();
        first.InitUIData();
        // Both copies come from one prefab, yet each must hold its own field objects and button
        // bindings; a tap on the second copy moves only its own page counter.
        second.InitUIData();

        ExecuteEvents.Tap(second.transform.Find("NextButton").gameObject);

        Assert.NotSame(first.guidNum, second.guidNum);
        Assert.Equal(new[] { "1/7", "2/7" }, new[] { first.guidNum.text, second.guidNum.text });
    }

    [Fact]
    public void IsResetOnceLocalMidnightHasPassedSinceTheLastRenewal()
    {
        FixedTimeUpdateUI wnd = new GameObject("wnd").AddComponent<FixedTimeUpdateUI>();
        // Midnight of today in local time: DateTime.Now.Date has local kind, so the DateTimeOffset
        // takes the local offset.
        int midnight = (int)new DateTimeOffset(DateTime.Now.Date).ToUnixTimeSeconds();

        // Any renewal time before that midnight, even one second before, counts as needing a
        // reset; midnight itself and now do not.
        Assert.True(wnd.IsReset(0));
        Assert.True(wnd.IsReset(midnight - 1));
        Assert.False(wnd.IsReset(midnight));
        Assert.False(wnd.IsReset(TimeSynchMgr.GetInstance().GetCurSecond()));
    }

    [Fact]
    public void BagItemToggleRaisesItsChangeOnlyWhenTheValueChanges()
    {
        UIManager.Instance.ShowWindow(WindowID.TaskBagUI);
        GameObject go = new GameObject("item");
        Toggle toggle = go.AddComponent<Toggle>();
        BagItemUI item = go.AddComponent<BagItemUI>();
        item.Highlight = new GameObject("Highlight");
        item.Highlight.SetActive(false);
        int changes = 0;
        // The listener counts each onValueChanged event and then forwards it to the item.
        toggle.onValueChanged.AddListener(delegate { changes++; item.OnValueChanged(); });

        toggle.isOn = false;
        // Toggle raises onValueChanged only when isOn actually changes: false→false gives nothing,
        // and two true sets give one event.
        Assert.Equal(0, changes);
        toggle.isOn = true;
        toggle.isOn = true;
        Assert.Equal(1, changes);
        Assert.True(item.Highlight.activeSelf);
        // The bag forces a change by setting false first.
        toggle.isOn = false;
        toggle.isOn = true;
        // That makes 1 earlier event plus 2 here.
        Assert.Equal(3, changes);
    }
}
