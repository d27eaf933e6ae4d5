/*
 * Plays the main city's map by tapping cells. After each step it checks the cell under the player,
 * the minimap texts, the window opened and the shared managers. LoginAt saves a place as a packed
 * area code plus a row and column, then logs in. Walk taps cells with ten frames after each tap,
 * Send posts a WindowMsgID to the main city, and EndBattle closes the battle window and sends its
 * result. FuBenMgr, PlayerMapMgr and GameDataMgr carry state between steps within a test, and
 * Dispose clears the touches the zoom test leaves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Area I: the map inside the main city and what its cells open (world map, map skills, post
/// station, fortress, hero tower, mines, NPC dialog), played by tapping cells as the player does.
/// Cells are named "id_column_row".
/// </summary>
public class MapTests : PlayedGameTest
{
    /// <summary>
    /// Clearing touches after the base cleanup keeps the zoom test's two fingers out of the next
    /// test's first frame.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        Input.SetTouches();
    }

    /// <summary>Starts where the save puts the player, logs in and waits for the map's cells.</summary>
    private static MapListUI Login()
    {
        TestGame.LogIn();
        PlayerLoop.Run(9);
        return ((MainCityUI)UIManager.Instance.CurShowWnd).ListUI;
    }

    /// <summary>Saves the player at a cell (row x, column y) of an area, then logs in.</summary>
    private static MapListUI LoginAt(int area, int x, int y)
    {
        // The area code packs three digits: hundreds is the state, tens the county and units the
        // level. So 115 saves state 1, county 1, level 5, the same triple LoadMapData(1, 1, 5)
        // reads later.
        ISingleton<PlayerMapMgr>.Instance().SavePlayerMap(area / 100, area / 10 % 10, area % 10, x, y);
        return Login();
    }

    /// <summary>Taps the cells named, one after another.</summary>
    private static void Walk(params string[] cells)
    {
        foreach (string cell in cells)
        {
            ExecuteEvents.Tap(GameObject.Find(cell));
            // Ten frames after each tap let the move, and any window or battle it opens, settle
            // before the next tap or assert.
            PlayerLoop.Run(10);
        }
    }

    private static void Tap(Component parent, string child)
    {
        ExecuteEvents.Tap(parent.transform.Find(child).gameObject);
        // A frame follows the tap so a window that closes or redraws has done so before the caller
        // checks it.
        PlayerLoop.Frame();
    }

    private static List<string> Tips()
    {
        var texts = new List<string>();
        foreach (GameObject go in PlayerLoop.AllGameObjects())
        {
            // Every object named CommonTip is read, so one call returns all tips shown so far,
            // which the single-tip asserts rely on.
            if (go.name == "CommonTip") texts.Add(go.GetComponent<Text>().text);
        }
        return texts;
    }

    private static void Send(WindowMsgID msg, object param = null)
    {
        UIManager.Instance.SendMsg(WindowID.MainCityUI, msg, param);
        PlayerLoop.Run(10);
    }

    /// <summary>The battle window (a placeholder) closes and tells the main city how it went.</summary>
    private static void EndBattle(WindowMsgID result)
    {
        // Checking for the battle window first makes a walk that started no battle fail here
        // rather than later.
        Assert.Equal(WindowID.BattleUI, UIManager.Instance.CurShowWnd.wndID);
        UIManager.Instance.CloseWindow(WindowID.BattleUI);
        Send(result);
    }

    private static string Cell(MapListUI map)
    {
        // The name is rebuilt as id, column (player_y), row (player_x), so it matches the tapped
        // cell's name when the player stands on it. A cleared cell reads id 0.
        return map.GetMapID(map.GetCurPos()) + "_" + map.player_y + "_" + map.player_x;
    }

    private static FuBenData FuBen(uint id)
    {
        return ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(id);
    }

    [Fact]
    public void WorldMapFromTheMinimapMarksTheStateAndPagesTheUnlockedOnes()
    {
        Login();
        ExecuteEvents.Tap(GameObject.Find("MiniMap"));
        WordMapUI world = (WordMapUI)UIManager.Instance.CurShowWnd;
        Assert.Equal(58f, world.Tips.localPosition.y);
        Assert.True(world.ItemList[0].GetComponent<Button>().interactable);
        Assert.False(world.ItemList[1].GetComponent<Button>().interactable);

        // Both dungeons of the first county are unlocked before the state opens, so its first
        // entry reads as taken and the second as not.
        ISingleton<FuBenMgr>.Instance().UnLockFuben(112);
        ISingleton<FuBenMgr>.Instance().UnLockFuben(111);
        ExecuteEvents.Tap(world.ItemList[0].gameObject);
        StateMapUI state = world.StateMap;
        Assert.Equal("幽州", state.StateName.text);
        Assert.Equal("1/13", state.StateIndex.text);
        Assert.True(state.CurPos.gameObject.activeSelf);
        Assert.Equal("探索度25%", state.StateList[0].TansuoduText.text);
        Assert.Contains("已占领", state.StateList[0].IsUnlockText.text);
        Assert.Contains("未占领", state.StateList[1].IsUnlockText.text);
        // With only the first state unlocked, both arrows stay disabled. After AddUnLockState(2),
        // the state item is tapped again so the page is rebuilt and the next arrow reaches state
        // 2, where the player's marker is hidden.
        Assert.False(state.LastState.interactable);
        Assert.False(state.NextState.interactable);

        ISingleton<FuBenMgr>.Instance().AddUnLockState(2);
        ExecuteEvents.Tap(world.ItemList[0].gameObject);
        ExecuteEvents.Tap(state.NextState.gameObject);
        Assert.Equal("冀州", state.StateName.text);
        Assert.Equal("2/13", state.StateIndex.text);
        Assert.False(state.CurPos.gameObject.activeSelf);
        Tap(state, "BackButton");
        Assert.False(state.gameObject.activeSelf);
    }

    [Fact]
    public void MapLoadsTheStartVillageAndWalkingSavesThePlaceAndEntersTheField()
    {
        MapListUI map = Login();
        // The village has 20 cells. The player starts on its 100 cell at column 0, row 3, which
        // the minimap names as the exit.
        Assert.Equal(20, map.Grid.transform.childCount);
        Assert.Equal("100_0_3", Cell(map));
        Assert.False(map.Loading.gameObject.activeSelf);
        Assert.Equal("涿郡村", map.MiniMap.LevelName.text);
        Assert.Equal("出口", map.MiniMap.Text1.text);

        // The cell at column 2, row 2 is two columns away from column 0, row 3, so the tap is
        // refused with the adjacent-only tip and the player stays.
        Walk("0_2_2");
        Assert.Equal(new[] { "只能移动到相邻的格子" }, Tips());
        Walk("0_1_3");
        // The minimap shows X as the column and Y as the row, while PlayerMapMgr stores PostionX
        // as the row and PostionY as the column. Both describe column 1, row 3.
        Assert.Equal("X1 Y3", map.MiniMap.Text2.text);
        Assert.Equal(3, ISingleton<PlayerMapMgr>.Instance().PostionX);
        Assert.Equal(1, ISingleton<PlayerMapMgr>.Instance().PostionY);

        // Stepping on the village exit moves the player to area 111, the field, at its 102 cell on
        // column 0, row 1.
        Walk("100_0_3");
        Assert.Equal(111u, Util.GetNewIdByStateCountyLevel());
        Assert.Equal("102_0_1", Cell(map));
        Assert.Equal("幽州", map.MiniMap.State.text);
        Assert.Equal("涿郡野外", map.MiniMap.County.text);
        Assert.Equal("村庄", map.MiniMap.Text1.text);
        Assert.False(map.MiniMap.Text5.gameObject.activeSelf);
        // The 401 cell is cleared to 0 once stepped on, and the field's exploration reads 5%.
        Walk("0_1_1", "401_2_1");
        Assert.Equal("0_2_1", Cell(map));
        Assert.Equal("5%", map.MiniMap.Text4.text);

        // Back in the village the player stands on its door in the field's place.
        Walk("0_1_1", "102_0_1");
        Assert.Equal("100_0_3", Cell(map));
    }

    [Fact]
    public void MapLayoutAndPlaceSurviveARestartAndAResetDungeonIsReadAgain()
    {
        LoginAt(115, 1, 0);
        Walk("1_0_0", "401_1_0");
        // Taking the 401 cell at column 1, row 0 of area 115 counts one box.
        Assert.Equal(1, FuBen(115).GetBoxNum);

        PlayerLoop.Reset();
        TestGame.Restart();
        MapData saved = ISingleton<MapDataMgr>.Instance().LoadMapData(1, 1, 5);
        // After the restart the saved layout still has that cell cleared. These tests read a row-0
        // cell at the index equal to its column, here 1, and the saved row is 0.
        Assert.Equal("0", saved.MapArray[1]);
        Assert.Equal(0, ISingleton<PlayerMapMgr>.Instance().PostionX);

        // Resetting dungeon 115 rewrites index 1 to 401 again, and a second reset is then not
        // allowed.
        ISingleton<FuBenMgr>.Instance().ResetFuBen(115, true);
        MapData reset = ISingleton<MapDataMgr>.Instance().LoadMapData(1, 1, 5);
        Assert.Equal("401", reset.MapArray[1]);
        Assert.False(ISingleton<FuBenMgr>.Instance().IsCanResetFuBen(115));
        // A city is no dungeon: a reset flag leaves its saved layout.
        MapData city = ISingleton<MapDataMgr>.Instance().LoadMapData(1, 1, 2);
        // City 112 is saved and loaded as (1, 1, 2). Its index 2 is cleared here and must still
        // read 0 after ResetMap with the flag.
        city.MapArray[2] = "0";
        ISingleton<MapDataMgr>.Instance().SaveMapData(city, 1, 1, 2, 0, 0);
        ISingleton<FuBenMgr>.Instance().ResetMap(112, true);
        Assert.Equal("0", ISingleton<MapDataMgr>.Instance().LoadMapData(1, 1, 2).MapArray[2]);
    }

    [Fact]
    public void EnemiesStartABattleUnlessNoEnemyStepsLastAndAWinClearsTheirCell()
    {
        MapListUI map = LoginAt(111, 1, 1);
        // The enemy at column 1, row 2 starts a battle without moving the player, who stays on
        // column 1, row 1.
        Walk("301_1_2");
        Assert.Equal(WindowID.BattleUI, UIManager.Instance.CurShowWnd.wndID);
        Assert.Equal("0_1_1", Cell(map));

        // A win moves the player onto the enemy's cell, renames that cell's grid object to 0_1_2
        // and counts one common boss.
        EndBattle(WindowMsgID.BattleSuccess);
        Assert.Equal("0_1_2", Cell(map));
        Assert.Equal("0_1_2", map.Grid.transform.GetChild(13).name);
        Assert.Equal(1, FuBen(111).KillCommonBoss);

        // The single no-enemy step is spent on the plain move, so the next enemy still starts a
        // battle. With two steps granted, the player walks onto 302_1_0 and stands on it.
        Send(WindowMsgID.UseMoveNoTriggerEnemy, 1);
        Walk("0_1_1", "302_1_0");
        Assert.Equal(WindowID.BattleUI, UIManager.Instance.CurShowWnd.wndID);
        UIManager.Instance.CloseWindow(WindowID.BattleUI);
        Send(WindowMsgID.UseMoveNoTriggerEnemy, 2);
        Walk("302_1_0");
        Assert.Equal("302_1_0", Cell(map));
        Assert.Equal("平原", map.MiniMap.Text1.text);
    }

    [Fact]
    public void TheSeventhFieldBossBringsTheOthersBackButNotUnderThePlayer()
    {
        MapListUI map = LoginAt(111, 0, 0);
        ISingleton<FuBenMgr>.Instance().AddFuBen(111);
        // The field-boss count is seeded at 5 before the first win. After the second win the
        // counter is back at 0 and the minimap reads 7/7. Index 1, the row 0, column 1 cell of the
        // first boss, holds 302 again, while the player's cell stays cleared.
        FuBen(111).KillFeildBoss = 5;
        ISingleton<FuBenMgr>.Instance().UnLockFuben(111);
        Walk("302_1_0");
        EndBattle(WindowMsgID.BattleSuccess);
        Assert.Equal("1/7", map.MiniMap.Text6.text);
        Assert.True(map.MiniMap.Text6.gameObject.activeSelf);

        Walk("2_2_0", "401_2_1", "302_3_1");
        EndBattle(WindowMsgID.BattleSuccess);
        Assert.Equal(0, FuBen(111).KillFeildBoss);
        Assert.Equal("0_3_1", Cell(map));
        Assert.Equal(302u, map.GetMapID(1));
        Assert.Equal("7/7", map.MiniMap.Text6.text);
    }

    [Fact]
    public void EnteringACityMakesItTheBornPointAndTakingItAddsItsPeople()
    {
        MapListUI map = LoginAt(111, 2, 2);
        // Entering the city makes it the born point: level 2, row 1, column 0. That is the city's
        // 100 cell, where a lost battle later returns the player.
        Walk("101_3_2");
        Assert.Equal("涿郡城", map.MiniMap.LevelName.text);
        PlayerMapMgr player = ISingleton<PlayerMapMgr>.Instance();
        Assert.Equal(new[] { 2, 1, 0 }, new[] { player.BornLevel, player.BornX, player.BornY });

        Walk("0_1_1", "0_1_0", "301_2_0");
        // Winning the city's battle unlocks both 112 and 111 and sets TotalBody to 100.
        EndBattle(WindowMsgID.BattleSuccess);
        Assert.True(FuBen(112).IsUnLock);
        Assert.True(FuBen(111).IsUnLock);
        Assert.Equal(100, ISingleton<JunXianMgr>.Instance().TotalBody);

        Walk("0_1_0", "0_1_1", "100_0_1", "0_4_2", "302_5_2");
        EndBattle(WindowMsgID.BattleFail);
        Assert.Equal(112u, Util.GetNewIdByStateCountyLevel());
        Assert.Equal("100_0_1", Cell(map));
    }

    [Fact]
    public void SelectMapReachesOneFarCellAndATaskMovesThePlayerToItsArea()
    {
        MapListUI map = Login();
        // UseSelectMap allows one non-adjacent move, so the far tap reaches column 4, row 0 and
        // opens a dialog. The next far tap is refused, and the player stays on that cell, which
        // now reads 0.
        Send(WindowMsgID.UseSelectMap);
        Walk("201_4_0");
        Assert.Equal("201_4_0", Cell(map));
        ExecuteEvents.Tap(GameObject.Find("DialogTips").GetComponent<DialogTips>().SkipButton);
        Walk("0_2_2");
        Assert.Equal("0_4_0", Cell(map));

        // The task message moves the player to area 123, landing on its 100 cell at column 0, row
        // 1.
        Send(WindowMsgID.GetTaskSetMap, 123u);
        Assert.Equal(123u, Util.GetNewIdByStateCountyLevel());
        Assert.Equal("100_0_1", Cell(map));
    }

    [Fact]
    public void TwoFingersZoomTheMapWithinItsLimitsAndOneFingerDoesNothing()
    {
        MapListUI map = Login();
        Transform grid = map.Grid.transform;
        Input.SetTouches(new Touch { position = new Vector2(100, 100) });
        PlayerLoop.Frame();
        Assert.Equal(1f, grid.localScale.x);

        // The fingers start 100 apart. Closing to 30 keeps the scale at its floor of 1, widening
        // to 80 gives 1.5, and widening to 200 stops at the ceiling of 1.6.
        Input.SetTouches(new Touch { position = new Vector2(100, 100) }, new Touch { phase = TouchPhase.Began, position = new Vector2(200, 100) });
        PlayerLoop.Frame();
        Input.SetTouches(new Touch { position = new Vector2(100, 100) }, new Touch { phase = TouchPhase.Moved, position = new Vector2(130, 100) });
        PlayerLoop.Frame();
        Assert.Equal(1f, grid.localScale.x);
        Input.SetTouches(new Touch { position = new Vector2(100, 100) }, new Touch { phase = TouchPhase.Moved, position = new Vector2(180, 100) });
        PlayerLoop.Frame();
        Assert.Equal(1.5f, grid.localScale.x, 3);
        Input.SetTouches(new Touch { position = new Vector2(100, 100) }, new Touch { phase = TouchPhase.Moved, position = new Vector2(300, 100) });
        PlayerLoop.Frame();
        Assert.Equal(1.6f, grid.localScale.x, 3);
    }

    [Fact]
    public void MapSkillsCostStrategyAndActAndTheMeterRefillsForDiamonds()
    {
        MapListUI map = Login();
        MainCityUI city = (MainCityUI)UIManager.Instance.CurShowWnd;
        ExecuteEvents.Tap(city.IconBtnList[DicDataManager.GetInstance().dic_UIManager[(int)WindowID.MapSkillUI].IconPosOrder].gameObject);
        MapSkillUI skills = (MapSkillUI)UIManager.Instance.CurShowWnd;
        Assert.Equal("潜行", skills.SkillList[1].SkillName.text);
        Assert.Equal("100/100", skills.SkillLeader.Strategy.text);

        // At half HP, skill 2 heals the first army to full for 40 strategy (100 → 60) and returns
        // to the main city.
        ArmyDataMgr.Instance().GetArmyList()[0].HpPercent = 0.5f;
        ExecuteEvents.Tap(skills.SkillList[2].UseSkillButton.gameObject);
        PlayerLoop.Frame();
        Assert.Equal(1f, ArmyDataMgr.Instance().GetArmyList()[0].HpPercent);
        Assert.Equal(60, ISingleton<GameDataMgr>.Instance().Strategy);
        Assert.Equal(WindowID.MainCityUI, UIManager.Instance.CurShowWnd.wndID);

        // The test taps icon 14 and expects map skills to open. After skill 1 costs 30 (60 → 30),
        // skill 2 cannot be paid for, while skill 4 still can.
        ExecuteEvents.Tap(city.IconBtnList[14].gameObject);
        skills = (MapSkillUI)UIManager.Instance.CurShowWnd;
        ExecuteEvents.Tap(skills.SkillList[1].UseSkillButton.gameObject);
        ExecuteEvents.Tap(city.IconBtnList[14].gameObject);
        skills = (MapSkillUI)UIManager.Instance.CurShowWnd;
        Assert.Equal("30/100", skills.SkillLeader.Strategy.text);
        Assert.False(skills.SkillList[2].UseSkillButton.interactable);
        Assert.True(skills.SkillList[4].UseSkillButton.interactable);

        // A refill costs 20 diamonds. With none it is refused; with 25 it leaves 5 and restores
        // strategy to 100/100.
        Tap(skills.SkillLeader, "AddStrategy");
        Assert.Contains("钻石不足", Tips());
        ISingleton<GameDataMgr>.Instance().Gold = 25;
        Tap(skills.SkillLeader, "AddStrategy");
        Assert.Equal(5, ISingleton<GameDataMgr>.Instance().Gold);
        Assert.Equal("100/100", skills.SkillLeader.Strategy.text);
        Assert.True(skills.SkillList[2].UseSkillButton.interactable);

        // Sneaking lets the player through the field's enemies.
        Tap(skills, "CloseButton");
        // The route leaves the village by its exit into the field, then steps to column 0, row 2,
        // beside the enemy at column 1, row 2.
        Walk("0_1_3", "100_0_3", "0_0_2");
        Walk("301_1_2");
        Assert.Equal("301_1_2", Cell(map));
    }

    [Fact]
    public void PostStationsShowTheUnlockedNeighboursAndTravelForCoins()
    {
        MapListUI map = Login();
        Send(WindowMsgID.GetTaskSetMap, 123u);
        // From area 123's 100 cell, three taps reach the post station at column 2, row 0.
        Walk("0_1_1", "0_2_1", "117_2_0");
        DakUI dak = (DakUI)UIManager.Instance.CurShowWnd;
        Assert.Equal("驿站", map.MiniMap.Text1.text);
        Assert.Contains("涿郡驿站", dak.LastDak.Name.text);
        // The last station costs 200 silver. The next one is locked, so its button is disabled and
        // its state mark shown.
        Assert.Equal("200", dak.LastDak.ShowMoney.Num.text);
        Assert.True(dak.NextDak.State.gameObject.activeSelf);
        Assert.False(dak.NextDak.GoButton.interactable);
        Assert.Equal("5000", dak.EquipTips.ShowMoney.Num.text);

        ExecuteEvents.Tap(dak.LastDak.GoButton.gameObject);
        Assert.Equal(new[] { "银币不足" }, Tips());
        Assert.Equal(WindowID.DakUI, UIManager.Instance.CurShowWnd.wndID);

        // With 500 silver the trip leaves 300 and lands in area 113 on its station cell at column
        // 2, row 1.
        ISingleton<GameDataMgr>.Instance().Coin = 500;
        ExecuteEvents.Tap(dak.LastDak.GoButton.gameObject);
        PlayerLoop.Run(10);
        Assert.Equal(300, ISingleton<GameDataMgr>.Instance().Coin);
        Assert.Equal(WindowID.MainCityUI, UIManager.Instance.CurShowWnd.wndID);
        Assert.Equal(113u, Util.GetNewIdByStateCountyLevel());
        Assert.Equal("117_2_1", Cell(map));

        // Stepping off and back on reopens the station there, now showing the last station's
        // description and a further next station.
        Walk("0_2_2", "117_2_1");
        dak = (DakUI)UIManager.Instance.CurShowWnd;
        Assert.True(dak.LastDak.DakDec.activeSelf);
        Assert.Contains("渔阳驿站", dak.NextDak.Name.text);
    }

    [Fact]
    public void FortressResetsForDiamondsAndHeroTowerForItsTokenAndBothEnter()
    {
        MapListUI map = LoginAt(111, 3, 3);
        Walk("104_3_4");
        FortressUI fortress = (FortressUI)UIManager.Instance.CurShowWnd;
        Assert.Equal("涿郡堡垒", fortress.Titile.text);
        Assert.Equal("剩余宝箱 2/2", fortress.BoxNum.text);
        // GetBoxNum is set to 2 so there is something to reset. The reset costs 50 diamonds: it is
        // refused at 0, takes 50 down to 0, and the boxes read 2/2 again.
        FuBen(115).GetBoxNum = 2;
        Tap(fortress, "ResetButton");
        Assert.Equal(new[] { "钻石不足" }, Tips());
        ISingleton<GameDataMgr>.Instance().Gold = 50;
        Tap(fortress, "ResetButton");
        Assert.Equal(0, ISingleton<GameDataMgr>.Instance().Gold);
        Assert.Equal("剩余宝箱 2/2", fortress.BoxNum.text);
        // Entering puts the player on the fortress's 100 cell. A win there shows 1/2, and leaving
        // by that cell returns to the fortress cell at column 3, row 4.
        Tap(fortress, "EnterButton");
        PlayerLoop.Run(10);
        Assert.Equal("涿郡堡垒", map.MiniMap.LevelName.text);
        Assert.Equal("100_0_1", Cell(map));

        Walk("0_1_1", "401_2_1", "301_3_1");
        EndBattle(WindowMsgID.BattleSuccess);
        Assert.Equal("1/2", map.MiniMap.Text6.text);
        Walk("0_2_1", "0_1_1", "100_0_1");
        Assert.Equal("104_3_4", Cell(map));

        Walk("105_4_4");
        HeroTowerUI tower = (HeroTowerUI)UIManager.Instance.CurShowWnd;
        Assert.Equal("当前第1层", tower.CurFloor.text);
        Assert.False(tower.ResetButton.interactable);
        Tap(tower, "CloseButton");
        // The tower reset needs item 1904, granted after the tower was first seen. The player
        // walks to the fortress and back to reopen the tower. With floor 4 set, a reset returns it
        // to floor 1 and disables the button again.
        ISingleton<ItemDataMgr>.Instance().GMGetItem(1904, 1, false);
        Walk("104_3_4");
        UIManager.Instance.CloseWindow(WindowID.FortressUI);
        Walk("105_4_4");
        tower = (HeroTowerUI)UIManager.Instance.CurShowWnd;
        FuBen(116).Floor = 4;
        ExecuteEvents.Tap(tower.ResetButton.gameObject);
        Assert.Equal("当前第1层", tower.CurFloor.text);
        Assert.False(tower.ResetButton.interactable);
        Tap(tower, "EnterButton");
        // The tower starts at floor 1. A win moves to floor 2, and the row 0, column 2 cell holds
        // 301 again.
        PlayerLoop.Run(10);
        Assert.Equal("1层", map.MiniMap.Text4.text);

        Walk("0_1_1", "0_1_0", "301_2_0");
        EndBattle(WindowMsgID.BattleSuccess);
        Assert.Equal("2层", map.MiniMap.Text4.text);
        Assert.Equal(301u, map.GetMapID(2));
    }

    [Fact]
    public void MinesYieldByTheHourUpToTheirStoreAndGetEmptiesThem()
    {
        LoginAt(111, 3, 0);
        // The mine at column 0, row 4 starts full at 100/100. Collecting moves 100 of item 2011 to
        // the bag and empties it; a second collect gives the not-yet-produced tip.
        Walk("118_0_4");
        MinesUI mines = (MinesUI)UIManager.Instance.CurShowWnd;
        Assert.Equal("涿郡铁矿", mines.Title.text);
        Assert.Equal("100/100", mines.MItem.Num.text);
        Tap(mines, "GetButton");
        Assert.Equal(100, ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(2011).num);
        Assert.Equal("0/100", mines.MItem.Num.text);
        Tap(mines, "GetButton");
        Assert.Contains("矿产尚未产出", Tips());

        MinesMgr mgr = ISingleton<MinesMgr>.Instance();
        // The collect time is set a minute short of three hours ago (10740 seconds), and the mine
        // then holds 20. ResetMines hands those over, giving 100 + 20 = 120.
        mgr.CollectTime[111118] = TimeSynchMgr.GetInstance().GetCurSecond() - 3 * 3600 + 60;
        Assert.Equal(20, mgr.GetMinesNum(111118));
        mgr.ResetMines(111118);
        Assert.Equal(120, ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(2011).num);
    }

    [Fact]
    public void NpcDialogShowsItsLinesInOrderThenGivesItsDropAndLeaves()
    {
        MapListUI map = LoginAt(113, 2, 4);
        // The NPC at column 4, row 0 opens a three-line dialog with only the first line shown and
        // the skip button up.
        Walk("0_4_1", "201_4_0");
        DialogTips dialog = GameObject.Find("DialogTips").GetComponent<DialogTips>();
        Transform lines = dialog.DialogPanel.transform;
        Assert.Equal(3, lines.childCount);
        Assert.Equal("此路是我开！", lines.GetChild(0).GetComponent<DialogItem>().SayInfo.text);
        Assert.Equal("刘备", lines.GetChild(1).GetComponent<DialogItem>().Name.text);
        Assert.False(lines.GetChild(1).gameObject.activeSelf);
        Assert.True(dialog.SkipButton.activeSelf);

        // Each tap reveals the next line. On the last line, finish appears and skip hides.
        // Finishing closes the dialog, gives one of item 1005 and clears the NPC's cell to 0.
        ExecuteEvents.Tap(dialog.gameObject);
        Assert.True(lines.GetChild(1).gameObject.activeSelf);
        Assert.False(dialog.FinishButton.activeSelf);
        ExecuteEvents.Tap(dialog.gameObject);
        Assert.True(lines.GetChild(2).gameObject.activeSelf);
        Assert.True(dialog.FinishButton.activeSelf);
        Assert.False(dialog.SkipButton.activeSelf);
        ExecuteEvents.Tap(dialog.FinishButton);
        PlayerLoop.Frame();
        Assert.Null(GameObject.Find("DialogTips"));
        Assert.Equal(1, ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(1005).num);
        Assert.Equal("0_4_0", Cell(map));

        // A one-line talk finishes at once and its NPC stays.
        Walk("0_4_1", "0_4_2", "202_3_2");
        dialog = GameObject.Find("DialogTips").GetComponent<DialogTips>();
        Assert.True(dialog.FinishButton.activeSelf);
        Assert.False(dialog.SkipButton.activeSelf);
        ExecuteEvents.Tap(dialog.FinishButton);
        PlayerLoop.Frame();
        Assert.Equal("202_3_2", Cell(map));
    }
}
