/*
 * Plays the army, rank and achievement screens as a player would: it taps icons, slots and tips
 * buttons through ExecuteEvents and reads the shown texts, and it checks the army, rank and
 * achievement managers for the numbers behind them. OpenFromMainCity logs in and taps a city icon,
 * Pick and Choose work the slot picker, and Equip gives and equips an item straight through the
 * bag. Cells and Rows collect only a list's active children. PlayerLoop.Frame between taps lets a
 * closed tips object go before the next is found by name, and TestGame.Restart checks what
 * outlasts a restart.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Area E: the army window and its detail, the military ranks and the achievements, opened from
/// the main city's icons; then the rules the army attributes, ranks and achievements follow.
/// </summary>
public class ArmyTests : PlayedGameTest
{
    /// <summary>Starts, logs in and taps the main city's icon of the window.</summary>
    private static UIWndBase OpenFromMainCity(WindowID id)
    {
        // LogIn has to come first, because the cast in the next line expects the main city to be
        // the window shown after it.
        TestGame.LogIn();
        return TapIcon((MainCityUI)UIManager.Instance.CurShowWnd, id);
    }

    private static UIWndBase TapIcon(MainCityUI city, WindowID id)
    {
        // The icon is found by position, not by name: the window's row in dic_UIManager gives
        // IconPosOrder, which indexes IconBtnList. The window the tap opened is then read back as
        // the current one.
        ExecuteEvents.Tap(city.IconBtnList[DicDataManager.GetInstance().dic_UIManager[(int)id].IconPosOrder].gameObject);
        return UIManager.Instance.CurShowWnd;
    }

    private static void Tap(Component parent, string child)
    {
        // child is a name or a slash-separated path below parent, as Transform.Find takes it.
        ExecuteEvents.Tap(parent.transform.Find(child).gameObject);
    }

    /// <summary>Gives the item and puts it in slot y of army x, as the equip tips do.</summary>
    private static ItemInfo Equip(uint id, int x, int y, Action<ItemInfo> before = null)
    {
        ItemDataMgr bag = ISingleton<ItemDataMgr>.Instance();
        bag.GMGetItem(id, 1, false);
        List<ItemInfo> got = bag.GetItemListByID(id);
        // Takes the last entry of that id, which these tests treat as the copy just given; before
        // can change it first, for example setting a weapon's first attribute to 15.
        ItemInfo info = got[got.Count - 1];
        if (before != null) before(info);
        // Whatever now sits in slot (x, y) of the equip package is passed along as the item being
        // replaced.
        bag.ArmyEquipItem(info, x, y, bag.GetItemByPostion(PackageType.PackageType_Equip, x, y));
        return info;
    }

    private static T Tips<T>(string name)
    {
        // The popup is found by its object's name, which for the tips used here is their class
        // name.
        return GameObject.Find(name).GetComponent<T>();
    }

    [Fact]
    public void ArmyWindowShowsTheArmiesWithTheirLeadersTheTotalFightAndTheBonusTips()
    {
        ArmyUI army = (ArmyUI)OpenFromMainCity(WindowID.ArmyUI);

        ArmyItem front = army.ArmyList[0];
        // These are the front army's base values from leader 42101 at level 1, as traced in the
        // attributes test: hp 500x1.1 = 550, mp 60+5 = 65, attack 80x1.1 = 88 and speed 30+1 = 31.
        Assert.Equal(new[] { "前军", "550/550", "65/65", "88", "31", "仁德", "无" },
            new[] { front.Name.text, front.Hp.text, front.Mp.text, front.Atk.text, front.Sp.text, front.Skill1.text, front.Skill2.text });
        Assert.Equal("icon_profe_1", front.item.Profe.sprite.name);
        // Slot image 4, the leader's slot, shows, and slot image 0, the weapon's, does not.
        Assert.True(front.postionImages[4].gameObject.activeSelf);
        Assert.False(front.postionImages[0].gameObject.activeSelf);
        Assert.Equal("左军", army.ArmyList[1].Name.text);
        Assert.False(army.ArmyList[1].AttrPanel.activeSelf);
        Assert.Equal(new[] { "军师", "无", "任命军师" }, new[] { army.leader.Name.text, army.leader.LeaderName.text, army.leader.ChangeLeaderDec.text });
        // 734 is the plain sum of the four base values above. The rank and achievement tests each
        // add 20 hp to the front army and expect 754.
        Assert.Equal("全军战力 734", army.TotalFight.text);

        Tap(army, "JunXianAddition");
        ItemShowInfoTips tips = Tips<ItemShowInfoTips>("ItemShowInfoTips");
        Assert.Equal(new[] { "军衔加成", "无" }, new[] { tips.Title.text, tips.Content.text });
        // A frame passes before and after tapping the tips away, so the first tips object is gone
        // before GameObject.Find looks for the second one of the same name.
        PlayerLoop.Frame();
        ExecuteEvents.Tap(tips.gameObject);
        PlayerLoop.Frame();
        Tap(army, "AchievementAddition");
        tips = Tips<ItemShowInfoTips>("ItemShowInfoTips");
        Assert.Equal("成就加成总和", tips.Title.text);
        // Contains checks only the start of the sum, one line per army and attribute, all at +0 in
        // a new game.
        Assert.Contains("前军兵力 +0\n前军法力 +0\n左军兵力 +0", tips.Content.text);
    }

    [Fact]
    public void ArmyDetailShowsSlotsLocksEquipmentStarsAndTheStrategistWithHisFormation()
    {
        ArmyUI army = (ArmyUI)OpenFromMainCity(WindowID.ArmyUI);
        // Stars are set directly on the army data before equipping, so the weapon's value shown
        // below already carries star 2.
        ArmyDataMgr.Instance().GetArmyList()[0].PostionStars[0] = 2;
        Equip(3001, 0, (int)EquipPosition.Position_Wuqi_ATK, w => w.EquipAttrList[0].attrValue = 15);
        // The second hero also reaches the first hero-collecting tier: +20 hp for the front army.
        Equip(42104, 5, 4);
        ExecuteEvents.Tap(army.ArmyList[0].gameObject);

        ArmyDetailUI detail = army.DetailUI;
        Assert.True(detail.gameObject.activeSelf);
        // 777 is 734 plus the 23 attack and the 20 hp checked below.
        Assert.Equal(new[] { "前军编制", "步兵", "前军战力 777", "前军命中率 100%" },
            new[] { detail.TitleName.text, detail.ProfeName.text, detail.Zhanli.text, detail.Hit.text });
        PostionItem weapon = detail.PostionItemList[0];
        Assert.Equal(new[] { "武器", "2" }, new[] { weapon.postionName.text, weapon.StarNun.text });
        // 15 raised by star 2's 20%, and the base 5 at the leader's level 1 (x1.05) raised by 10%.
        Assert.Contains("攻击  +18", weapon.attr1.text);
        Assert.Contains("攻击  +5", weapon.attr2.text);
        // The detail sums the unrounded parts, 18 + 5.775 = 23.775, and shows 23. Shown values are
        // therefore cut, not rounded, which is also why 5.775 appears as +5 above.
        Assert.Contains("  +23", detail.Atk.text);
        Assert.Contains("  +20", detail.HpMax.text);
        Assert.Equal("主将", detail.PostionItemList[4].postionName.text);
        Assert.Contains("仁德", detail.PostionItemList[4].attr2.text);
        Assert.Equal("仁德", detail.ZhuSkill.Name.text);
        Assert.False(detail.MoushiSkill.gameObject.activeSelf);
        Assert.Equal(new[] { "军衔加成 无", "成就加成 兵力+20 法力+0" }, new[] { detail.Bouns.JunXianAdd.text, detail.Bouns.AchievementAdd.text });

        // The front unlocks with the first rank (9th grade), which a new game has; the guard needs the 7th.
        PostionItem guard = detail.PostionItemList[(int)EquipPosition.Postion_Hujun_HP];
        Assert.False(detail.PostionItemList[(int)EquipPosition.Position_Qianfeng_ATK].Suo.activeSelf);
        Assert.True(guard.Suo.activeSelf);
        Assert.Contains("7品军衔解锁", guard.attr1.text);
        // A locked slot ignores the tap, so the army window stays current; an open slot opens the
        // picker instead.
        ExecuteEvents.Tap(guard.gameObject);
        Assert.Equal(WindowID.ArmyUI, UIManager.Instance.CurShowWnd.wndID);
        ExecuteEvents.Tap(detail.PostionItemList[0].gameObject);
        Assert.Equal(WindowID.SelectEquipUI, UIManager.Instance.CurShowWnd.wndID);

        LeaderItem leader = army.leader;
        // The strategist equipped in army 5, slot 4, fills the leader card. Its formation is not
        // in effect while only the front army is led, and ZhenXingDec stays visible until then, as
        // the five-army test shows.
        Assert.Equal(new[] { "诸葛亮", "八卦阵", "全军法力+3%", "没生效", "替换军师", "100/250" },
            new[] { leader.LeaderName.text, leader.ZhenFaName.text, leader.ZhenFaDec.text, leader.zhenFaAction.text, leader.ChangeLeaderDec.text, leader.Strategy.text });
        Assert.True(leader.ZhenXingDec.gameObject.activeSelf);
    }

    /// <summary>Taps the army slot and returns the picker it opens.</summary>
    private static SelectEquipUI Pick(PostionItem slot)
    {
        ExecuteEvents.Tap(slot.gameObject);
        // The cast throws if the tap left another window current, as happens on a locked slot.
        return (SelectEquipUI)UIManager.Instance.CurShowWnd;
    }

    /// <summary>Taps the picker's cell of that item and then its tips' op button.</summary>
    private static void Choose(SelectEquipUI picker, uint id)
    {
        // If no active cell holds the id, Find gives null and the tap throws, failing the test at
        // that point.
        ExecuteEvents.Tap(Cells(picker).Find(cell => cell.mInfo.Id == id).gameObject);
        // An equipment cell opens EquipTips and a hero cell opens RoleTips; the op button of
        // whichever one became active does the equipping.
        ExecuteEvents.Tap((picker.EquipTips.gameObject.activeSelf ? picker.EquipTips : picker.RoleTips).OpButton.gameObject);
    }

    private static List<uint> Listed(SelectEquipUI picker)
    {
        return Cells(picker).ConvertAll(cell => cell.mInfo.Id);
    }

    private static List<ItemUI> Cells(SelectEquipUI picker)
    {
        var cells = new List<ItemUI>();
        // Only active children are counted, because the panel can hold hidden cells.
        foreach (Transform cell in picker.ItemPanel.transform)
        {
            if (cell.gameObject.activeSelf) cells.Add(cell.GetComponent<ItemUI>());
        }
        return cells;
    }

    [Fact]
    public void SlotPickerListsWhatFitsAndPutsTheChosenOneInButRefusesMismatchesAndTheLastLeader()
    {
        ArmyUI army = (ArmyUI)OpenFromMainCity(WindowID.ArmyUI);
        ItemDataMgr bag = ISingleton<ItemDataMgr>.Instance();
        foreach (uint id in new uint[] { 3001, 3011, 42104 }) bag.GMGetItem(id, 1, false);
        ExecuteEvents.Tap(army.ArmyList[0].gameObject);
        PostionItem[] slots = army.DetailUI.PostionItemList;

        SelectEquipUI picker = Pick(slots[0]);
        Assert.Equal(WindowID.SelectEquipUI, picker.wndID);
        // 3011 is in the bag too but is not listed, so the picker shows only what fits the weapon
        // slot.
        Assert.Equal(new List<uint> { 3001 }, Listed(picker));
        Choose(picker, 3001);
        Assert.Equal(WindowID.ArmyUI, UIManager.Instance.CurShowWnd.wndID);
        Assert.Equal(3001u, bag.GetItemByPostion(PackageType.PackageType_Equip, 0, 0).Id);
        Assert.True(slots[0].item.gameObject.activeSelf);
        Assert.NotEqual("全军战力 734", army.TotalFight.text);
        // Equipping raises the total fight, and the newest floating tip reports the gain.
        Assert.Contains("战力 +", TestGame.TipTexts()[TestGame.TipTexts().Count - 1]);

        // 诸葛亮 (profession 4) does not suit the sword; 刘备 is already the leader, and as the
        // only one he may not move to the front (the picker closes first).
        picker = Pick(slots[4]);
        Assert.Equal(new List<uint> { 42101, 42104 }, Listed(picker));
        Choose(picker, 42104);
        Choose(picker, 42101);
        ExecuteEvents.Tap(picker.transform.Find("CloseButton").gameObject);
        Choose(Pick(slots[1]), 42101);
        List<string> tips = TestGame.TipTexts();
        // Each refusal adds one floating tip. The last three are checked in order, and the next
        // two lines show that nothing moved.
        Assert.Equal(new[] { "选择武将与武器不匹配", "该装备已装上", "不能移除最后一个主将" }, tips.GetRange(tips.Count - 3, 3));
        Assert.Equal(42101u, bag.GetItemByPostion(PackageType.PackageType_Equip, 0, 4).Id);
        Assert.Equal(PackageType.PackageType_Common, bag.GetItemListByID(42104)[0].package_type);

        // 诸葛亮 becomes the strategist from the leader card; another weapon sends the sword back.
        ExecuteEvents.Tap(army.leader.gameObject);
        // Opened from the leader card, the picker equips the chosen hero as strategist, and the
        // army window returns to its list with the detail hidden.
        Choose((SelectEquipUI)UIManager.Instance.CurShowWnd, 42104);
        Assert.Equal("诸葛亮", army.leader.LeaderName.text);
        Assert.False(army.DetailUI.gameObject.activeSelf);
        bag.GMGetItem(3003, 1, false);
        ExecuteEvents.Tap(army.ArmyList[0].gameObject);
        Choose(Pick(slots[0]), 3003);
        Assert.Equal(3003u, bag.GetItemByPostion(PackageType.PackageType_Equip, 0, 0).Id);
        // The replaced sword goes back to the common package rather than being lost.
        Assert.Equal(PackageType.PackageType_Common, bag.GetItemListByID(3001)[0].package_type);
    }

    [Fact]
    public void RanksShowByGradeAndAnUnlockedOneIsUsedForEveryArmy()
    {
        OfficialDetail ranks = ((OfficialUI)OpenFromMainCity(WindowID.OfficialUI)).Detail;
        Assert.Equal("元首", ranks.LevelList[0].LevelText.text);
        Assert.False(ranks.LevelList[0].ItemList[0].gameObject.activeSelf);
        // Grades are listed from the top down, so index 9 is the ninth and lowest grade, which
        // holds rank 1.
        JunxianItem first = ranks.LevelList[9].ItemList[0];
        JunxianItem second = ranks.LevelList[8].ItemList[0];
        // The sprite marks the state: 01 on the unlocked rank, 02 on the locked one, and 03
        // (checked below) once a rank is in use.
        Assert.Equal(new[] { "九品", "伍长", "guanfulan01" }, new[] { ranks.LevelList[9].LevelText.text, first.Name.text, first.StateType.sprite.name });
        Assert.Equal(new[] { "什长", "guanfulan02" }, new[] { second.Name.text, second.StateType.sprite.name });

        ExecuteEvents.Tap(second.gameObject);
        ItemJunXianTips tips = Tips<ItemJunXianTips>("ItemJunXianTips");
        Assert.Contains("未解锁", tips.State.text);
        // Rank 2 needs 100 population and 2 heroes. A new game has 0 and 1, so both counts show in
        // red; the unlock test below meets the same two numbers.
        Assert.Equal(new[] { "<color=#ff2f2f>0/100</color>", "<color=#ff2f2f>1/2</color>", "攻击+5", "15%" },
            new[] { tips.UnLockBody.text, tips.UnLockRole.text, tips.AttrAdd.text, tips.MaxYuBeiBing.text });
        ExecuteEvents.Tap(tips.UseJunXian.gameObject);
        // Using a locked rank changes nothing, so the rank in use stays 0.
        Assert.Equal(0u, ISingleton<JunXianMgr>.Instance().UseJunXian);
        Tap(tips, "Cancel");
        PlayerLoop.Frame();

        ExecuteEvents.Tap(first.gameObject);
        tips = Tips<ItemJunXianTips>("ItemJunXianTips");
        Assert.Contains("可使用", tips.State.text);
        Assert.False(tips.UnLockPanel.activeSelf);
        ExecuteEvents.Tap(tips.UseJunXian.gameObject);
        PlayerLoop.Frame();
        Assert.Null(GameObject.Find("ItemJunXianTips"));
        Assert.Equal("guanfulan03", first.StateType.sprite.name);
        // Using rank 1 adds its 20 hp to the front army, taking the total fight from 734 to 754.
        Assert.Equal(754, ArmyDataMgr.Instance().GetArmyTotalFight());

        TestGame.Restart();
        // After a restart, the rank in use and its hp bonus are still there.
        Assert.Equal(1u, ISingleton<JunXianMgr>.Instance().UseJunXian);
        Assert.Equal(20f, ArmyDataMgr.Instance().GetArmyList()[0].GetAddHp());
    }

    [Fact]
    public void AchievementsListTiersToReachFirstAndReachingOnePopsItsTipsAndAddsTheBonus()
    {
        AchievementUI ach = (AchievementUI)OpenFromMainCity(WindowID.AchievementUI);
        List<AchievementItem> rows = Rows(ach);
        Assert.Equal(10, rows.Count);
        Assert.Contains("收集武将1", rows[0].Name.text);
        // The first tier counts heroes, and a new game holds one of the two it needs.
        Assert.Equal("成就进度 <color=#4ed77e>1/2</color>", rows[0].Achslider.text);
        Assert.Equal("成就奖励 前军生命+20", rows[0].Reward.text);
        Assert.Equal("成就进度 <color=#4ed77e>0%</color>", rows[1].Achslider.text);
        Assert.True(rows[1].MoneyUI.gameObject.activeSelf);
        Tap(ach, "CloseButton");
        PlayerLoop.Frame();

        // A second hero reaches the first collecting tier at once, and its tips appear without any
        // window being open.
        ISingleton<ItemDataMgr>.Instance().GMGetItem(42102, 1, false);
        AchievementTips tips = Tips<AchievementTips>("AchievementTips");
        Assert.Equal(new[] { "收集武将1", "成就奖励 前军生命+20" }, new[] { tips.Name.text, tips.addAttr.text });
        Assert.Equal(20f, ArmyDataMgr.Instance().GetArmyList()[0].GetAddHp());

        // After the close the city is the current window again, so its icon can be tapped without
        // logging in again.
        rows = Rows((AchievementUI)TapIcon((MainCityUI)UIManager.Instance.CurShowWnd, WindowID.AchievementUI));
        // The reached tier moves to the end, marked as gained, and the next collecting tier takes
        // first place, so the list grows from 10 rows to 11.
        Assert.Equal(11, rows.Count);
        Assert.Contains("收集武将2", rows[0].Name.text);
        Assert.Contains("收集武将1", rows[10].Name.text);
        Assert.Contains("已获得", rows[10].Achslider.text);
        Assert.False(rows[10].Dec.gameObject.activeSelf);
    }

    private static List<AchievementItem> Rows(AchievementUI ach)
    {
        var rows = new List<AchievementItem>();
        foreach (Transform row in ach.mScroll.transform)
        {
            if (row.gameObject.activeSelf) rows.Add(row.GetComponent<AchievementItem>());
        }
        return rows;
    }

    [Fact]
    public void ArmyAttributesAddTheLeaderPositionsEquipmentStarsRankAndAchievements()
    {
        // Only the window is shown; every number below is read from the managers.
        UIManager.Instance.ShowWindow(WindowID.ArmyUI);
        ISingleton<JunXianMgr>.Instance().UseJunxianByID(1);
        // Each new hero also reaches a hero-collecting tier: +20, +40 and +60 hp for the front army.
        Equip(42102, 0, (int)EquipPosition.Position_Qianfeng_ATK);
        Equip(42103, 0, (int)EquipPosition.Postion_Hujun_HP);
        Equip(42104, 0, (int)EquipPosition.Postion_Hufa_MP);
        Equip(3001, 0, (int)EquipPosition.Position_Wuqi_ATK, w => w.EquipAttrList[0].attrValue = 15);
        ArmyProp front = ArmyDataMgr.Instance().GetArmyList()[0];

        // The leader 42101 at level 1: hp 500x1.1, attack 80x1.1, mp 60+5, speed 30+1.
        Assert.Equal(new float[] { 550, 88, 65, 31 }, new[] { front.GetBaseHp(), front.GetBaseAtk(), front.GetBaseMp(), front.GetBaseSp() });
        // Guard 550x1.1, rank 20, achievements 120; front 120x1.1, weapon 15 and 5x1.05;
        // mp guard 150+5 less 50.
        Assert.Equal(new float[] { 745, 152, 105, 0 }, new[] { front.GetAddHp(), front.GetAddAtk(), front.GetAddMp(), front.GetAddSp() });
        // The fight is the sum of all eight values: base 734 plus added 1002 gives 1736. The same
        // rule gives 734 for a new game and 777 in the detail test.
        Assert.Equal(1736, front.GetArmyFight());

        front.PostionStars[0] = 2;
        ArmyDataMgr.Instance().UpDateArmyData();
        // Star 2 raises the weapon's 15 by 20% to 18, which adds 3 to 152 once UpDateArmyData has
        // recomputed the army.
        Assert.Equal(155f, front.GetAddAtk());
    }

    [Fact]
    public void OnlyTheFiveArmiesCountAndTheFormationActsWhenAllFiveAreLed()
    {
        UIManager.Instance.ShowWindow(WindowID.ArmyUI);
        ArmyDataMgr armies = ArmyDataMgr.Instance();
        ItemInfo strategist = Equip(42104, 5, 4);
        // Army 5 holds the strategist and is not counted; of the five armies only the front one is
        // led, so one can battle.
        Assert.Equal(1, armies.GetCanBattleArmyNum());
        // The front army's 734 and the +20 hp of the hero-collecting tier the new hero reached.
        Assert.Equal(754, armies.GetArmyTotalFight());
        Assert.Equal(1, armies.GetZhenXingQuality());
        Assert.False(armies.IsActionZhenFa());

        for (int i = 1; i < 5; i++)
        {
            // Armies 1 to 4 get leader 42101 in part 4. Together with raising the strategist's
            // quality, this puts the formation in effect and takes its mp bonus from 3% to 6%.
            armies.GetArmyList()[i].SetArmyEquipByPart(4, 42101);
        }
        strategist.AddQaulity();
        Assert.True(armies.IsActionZhenFa());
        ArmyUI army = (ArmyUI)UIManager.Instance.CurShowWnd;
        // SetData is called directly so that the card shows the data changed behind the open
        // window.
        army.leader.SetData(ArmyType.Army_Leader);
        Assert.Equal(new[] { "已生效", "全军法力+6%" }, new[] { army.leader.zhenFaAction.text, army.leader.ZhenFaDec.text });
        Assert.False(army.leader.ZhenXingDec.gameObject.activeSelf);
    }

    [Fact]
    public void RanksUnlockByPopulationAndHeroesAndOpenTheHeroSlotsByGrade()
    {
        JunXianMgr ranks = ISingleton<JunXianMgr>.Instance();
        // A new game has only rank 1 unlocked.
        Assert.Equal(new List<uint> { 1 }, ranks.UnlockList);
        ranks.AddBody(100);
        Assert.False(ranks.IsUnLock(2));
        ISingleton<ItemDataMgr>.Instance().GMGetItem(42102, 1, false);
        // Population alone does not unlock rank 2; the second hero completes it. That opens the
        // eighth grade but not the seventh, so 8 is the best grade reached.
        Assert.True(ranks.IsUnLock(2));
        Assert.True(ranks.IsUnLockByLevel(8));
        Assert.False(ranks.IsUnLockByLevel(7));
        Assert.Equal(8, ranks.GetUnLockMaxJunxianQuality());

        TestGame.Restart();
        // Both the population and the unlock list survive a restart.
        Assert.Equal(100, ISingleton<JunXianMgr>.Instance().TotalBody);
        Assert.Equal(new List<uint> { 1, 2 }, ISingleton<JunXianMgr>.Instance().UnlockList);
    }

    [Fact]
    public void OneProgressStepCanReachSeveralTiersEachWithItsTipsAndBonus()
    {
        AchievementMgr ach = ISingleton<AchievementMgr>.Instance();
        ach.UpdateAchievementData((AchievementType)2, 30000, false);
        // One step of 30000 passes two tiers at once: level 2, two tips, and 15 on attribute 1103
        // of the left army.
        Assert.Equal(2, ach.AchievementList[1].level);
        Assert.Equal(15, ach.GetAchArmyAttrByPos(ArmyType.Army_Left, 1103));
        Assert.Equal(2, Count("AchievementTips"));

        // Setting (not adding) keeps the larger count.
        ach.UpdateAchievementData((AchievementType)2, 20000, false);
        Assert.Equal(30000, ach.AchievementList[1].FinishNum);
        // Nothing new was reached, so there are still exactly two tips.
        Assert.Equal(2, Count("AchievementTips"));

        TestGame.Restart();
        Assert.Equal(15, ISingleton<AchievementMgr>.Instance().GetAchArmyAttrByPos(ArmyType.Army_Left, 1103));
        // The same 15 shows up as the left army's added mp after a restart.
        Assert.Equal(15f, ArmyDataMgr.Instance().GetArmyList()[1].GetAddMp());
    }

    private static int Count(string name)
    {
        int n = 0;
        // Counting by name over PlayerLoop.AllGameObjects finds both tips of a double step, which
        // a single GameObject.Find could not tell apart.
        foreach (GameObject go in PlayerLoop.AllGameObjects())
        {
            if (go.name == name) n++;
        }
        return n;
    }
}
