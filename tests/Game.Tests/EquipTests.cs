/*
 * Plays the equipment window the way a player does: log in, tap the main city icon, then tap tabs,
 * list slots and buttons. Items are put in the bag beforehand through ItemDataMgr.GMGetItem.
 * Afterwards the tests read bag totals, task counters and label texts to check fusion and making.
 * OpenEquip must come first, because ShowFusion and OpenMake act on the EquipUI it returns;
 * OpenMake goes through the recipe case's tips. The last test calls Util.GetRandomValue directly
 * with a fixed seed to check the weighted quality draw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Area G: equipment fusion and making in the equipment window, opened from the main city's icon.
/// </summary>
public class EquipTests : PlayedGameTest
{
    /// <summary>Starts, logs in and taps the main city's equipment icon.</summary>
    private static EquipUI OpenEquip()
    {
        MainCityUI city = TestGame.LogIn();
        // The icon slot comes from the window table's IconPosOrder for EquipUI rather than from a
        // fixed index.
        ExecuteEvents.Tap(city.IconBtnList[DicDataManager.GetInstance().dic_UIManager[(int)WindowID.EquipUI].IconPosOrder].gameObject);
        // The tap makes the equipment window current, so the cast reads it back from UIManager.
        return (EquipUI)UIManager.Instance.CurShowWnd;
    }

    /// <summary>Taps the fusion tab.</summary>
    private static EquipCaseUI ShowFusion(EquipUI equip)
    {
        ExecuteEvents.Tap(equip.transform.Find("FusionToggle").gameObject);
        // Case 1 is fusion; case 0 is the making case whose tips OpenMake taps.
        return equip.EquipCaseList[1];
    }

    /// <summary>Taps the recipe tips' make button, which opens the making window.</summary>
    private static EquipMakeUI OpenMake(EquipUI equip)
    {
        ExecuteEvents.Tap(equip.EquipCaseList[0].Tips.transform.Find("MakeButton").gameObject);
        return (EquipMakeUI)UIManager.Instance.CurShowWnd;
    }

    private static List<Toggle> Items(EquipListUI list)
    {
        var items = new List<Toggle>();
        foreach (Transform slot in list.ItemPanel.transform)
        {
            // Inactive slots are skipped, so the list holds only the entries the window shows.
            if (slot.gameObject.activeSelf) items.Add(slot.GetComponent<Toggle>());
        }
        return items;
    }

    /// <summary>How many of the item the bag holds, over all its entries.</summary>
    private static int Bag(uint id)
    {
        int num = 0;
        // One id may sit in several bag entries, so their counts are summed.
        foreach (ItemInfo info in ISingleton<ItemDataMgr>.Instance().GetItemListByID(id)) num += info.num;
        return num;
    }

    private static void Give(uint id, int num)
    {
        ISingleton<ItemDataMgr>.Instance().GMGetItem(id, num, false);
    }

    [Fact]
    public void FusionTurnsFiveChosenPiecesOfTheSmithysQualityIntoOneNewPiece()
    {
        Give(3001, 3);
        Give(3011, 2);
        Give(3002, 1);
        EquipCaseUI fusion = ShowFusion(OpenEquip());
        EquipFusionListUI list = (EquipFusionListUI)fusion.ListUI;
        // The starting smithy fuses white pieces.
        Assert.Equal("能够熔炼所有白色装备", fusion.Tips.GetComponent<EquipFusionTips>().FusionQuality.text);
        // Five counts the three 3001 and two 3011 pieces; the 3002 piece is left out of the count.
        Assert.Equal("当前可熔炼的总数 5", list.TotalNum.text);

        foreach (Toggle item in Items(list)) ExecuteEvents.Tap(item.gameObject);
        // Tapping every shown slot selects all five, and the count turns green at 5/5.
        Assert.Equal("点击选择需要熔炼的装备 <color=#4ed77e>5</color>/5", list.FusionNum.text);
        ExecuteEvents.Tap(list.FusionButton.gameObject);

        Assert.Equal(0, Bag(3001) + Bag(3011));
        List<ItemInfo> equipment = ISingleton<ItemDataMgr>.Instance().GetItemListByType(ItemType.Equip);
        // Two entries remain: the untouched 3002 piece and, at index 1, the new piece with a
        // quality from 2 to 4.
        Assert.Equal(2, equipment.Count);
        Assert.InRange(equipment[1].m_qaulity, 2, 4);
        Assert.Equal("当前可熔炼的总数 0", list.TotalNum.text);
        // After the five are consumed, the list rebuilds empty.
        Assert.Empty(Items(list));
    }

    [Fact]
    public void MakingFromTheRecipeTipsTakesTheMaterialsAndGivesThePiece()
    {
        EquipUI equip = OpenEquip();
        EquipMakeTips tips = equip.EquipCaseList[0].Tips.GetComponent<EquipMakeTips>();
        Assert.Equal("<color=#4ed77e>长枪</color>", tips.ItemName.text);
        // Slots are named by item id; tapping 3012 moves the tips from the default recipe to this
        // one.
        ExecuteEvents.Tap(equip.EquipCaseList[0].ListUI.ItemPanel.transform.Find("3012").gameObject);
        Assert.Equal("<color=#4ed77e>铁甲</color>", tips.ItemName.text);

        // These cover every material for 3012, so each requirement is met.
        Give(3011, 1);
        Give(2011, 5);
        Give(2012, 2);
        Give(2001, 1);
        Give(1902, 1);
        EquipMakeUI make = OpenMake(equip);
        Assert.Equal(new[] { "打造", "<color=#4ed77e>铁甲</color>" }, new[] { make.Title.text, make.NewEquip.Name.text });
        // The second requirement shows 5/5 in green, meaning it is met.
        Assert.Equal("<color=#4ed77e>5/5</color>", make.NeedEquipList[1].Num.text);
        ExecuteEvents.Tap(make.MakeButton.gameObject);

        Assert.Equal(1, Bag(3012));
        Assert.Equal(0, Bag(3011) + Bag(2011) + Bag(2012) + Bag(2001) + Bag(1902));
        // The make-equip task counter is keyed by the check type's number, an underscore and the
        // item id.
        Assert.Equal(1, ISingleton<TaskMgr>.Instance().CheckCounts[(int)TaskCheckType.MakeEquip + "_3012"]);
        // The requirement list refreshes after making; with none left it turns red and the button
        // is disabled.
        Assert.Equal("<color=#f03a3a>0/5</color>", make.NeedEquipList[1].Num.text);
        Assert.False(make.MakeButton.interactable);
    }

    [Fact]
    public void FusionNeedsExactlyFiveAndLocksTheRestWhileFiveAreChosen()
    {
        Give(3001, 6);
        EquipFusionListUI list = (EquipFusionListUI)ShowFusion(OpenEquip()).ListUI;
        List<Toggle> items = Items(list);
        // With four chosen, fusion lacks its five, so the button stays off and tapping it leaves
        // all six in the bag.
        for (int i = 0; i < 4; i++) ExecuteEvents.Tap(items[i].gameObject);
        Assert.False(list.FusionButton.interactable);
        ExecuteEvents.Tap(list.FusionButton.gameObject);
        Assert.Equal(6, Bag(3001));

        ExecuteEvents.Tap(items[4].gameObject);
        Assert.True(list.FusionButton.interactable);
        // With five chosen, the remaining slot is locked and a tap cannot select it.
        Assert.False(items[5].interactable);
        ExecuteEvents.Tap(items[5].gameObject);
        Assert.False(items[5].isOn);

        ExecuteEvents.Tap(items[0].gameObject);
        // Deselecting one piece unlocks the sixth slot and drops the count to a red 4/5.
        Assert.True(items[5].interactable);
        Assert.Equal("点击选择需要熔炼的装备 <color=#f03a3a>4</color>/5", list.FusionNum.text);
    }

    [Fact]
    public void MakingWaitsForEveryMaterialAndTakesTheLowestQualityCopyOfAnIngredientPiece()
    {
        Give(3001, 2);
        Give(2011, 5);
        Give(2012, 2);
        Give(2001, 1);
        EquipUI equip = OpenEquip();
        EquipMakeUI make = OpenMake(equip);
        Assert.False(make.MakeButton.interactable);
        // Two held against one needed still shows green.
        Assert.Equal("<color=#4ed77e>2/1</color>", make.NeedEquipList[0].Num.text);
        // Entry 4 is the missing 1902, so making is blocked and the tap produces nothing.
        Assert.Equal("<color=#f03a3a>0/1</color>", make.NeedEquipList[4].Num.text);
        ExecuteEvents.Tap(make.MakeButton.gameObject);
        Assert.Equal(0, Bag(3002));

        ExecuteEvents.Tap(make.transform.Find("CloseButton").gameObject);
        // Closing the making window returns to the equipment window.
        Assert.Same(equip, UIManager.Instance.CurShowWnd);
        Give(1902, 1);
        ItemInfo better = ISingleton<ItemDataMgr>.Instance().GetItemListByID(3001)[0];
        // One copy of 3001 is raised to quality 3 before making.
        better.m_qaulity = 3;
        make = OpenMake(equip);
        ExecuteEvents.Tap(make.MakeButton.gameObject);

        Assert.Equal(1, Bag(3002));
        // Making took the other copy, leaving only the one at quality 3.
        Assert.Equal(new[] { better }, ISingleton<ItemDataMgr>.Instance().GetItemListByID(3001));
    }

    [Fact]
    public void ThePlayersMapPicksTheSmithyAndTheMapRecipes()
    {
        Give(3001, 1);
        Give(3002, 1);
        EquipUI equip = OpenEquip();
        // The map is changed after the window opens; showing the fusion tab reads it, giving a
        // level 2 smithy for green pieces.
        ISingleton<PlayerMapMgr>.Instance().SetMap(2, 1, 1);
        EquipCaseUI fusion = ShowFusion(equip);
        EquipFusionListUI list = (EquipFusionListUI)fusion.ListUI;
        EquipFusionTips tips = fusion.Tips.GetComponent<EquipFusionTips>();
        Assert.Equal(new[] { "Lv2", "能够熔炼所有绿色装备" }, new[] { tips.Level.text, tips.FusionQuality.text });
        // With this smithy, only one of the 3001 and 3002 pieces counts.
        Assert.Equal("当前可熔炼的总数 1", list.TotalNum.text);

        ISingleton<PlayerMapMgr>.Instance().SetMap(1, 1, 3);
        // The making window is opened directly and sent StartMakeEquip with a map source,
        // bypassing the recipe tips.
        UIManager.Instance.ShowWindow(WindowID.EquipMakeUI, true);
        EquipMakeUI make = (EquipMakeUI)UIManager.Instance.CurShowWnd;
        EquipMakeType fromMap = new EquipMakeType { IsFromMap = true, MapID = 54 };
        UIManager.Instance.SendMsg(WindowID.EquipMakeUI, WindowMsgID.StartMakeEquip, fromMap);
        // Map 54 sets its own title, button text and piece.
        Assert.Equal(new[] { "法宝冢", "召唤", "<color=#f0a03a>遁甲天书</color>" }, new[] { make.Title.text, make.ButtonText.text, make.NewEquip.Name.text });
        fromMap.MapID = 53;
        UIManager.Instance.SendMsg(WindowID.EquipMakeUI, WindowMsgID.StartMakeEquip, fromMap);
        // Sending map 53 to the same window replaces the title and the piece.
        Assert.Equal(new[] { "神兵冢", "<color=#f0a03a>青釭剑</color>" }, new[] { make.Title.text, make.NewEquip.Name.text });
    }

    [Fact]
    public void FusionQualityIsDrawnByTheSmithysWeights()
    {
        // A fixed seed makes the 1000 draws reproducible.
        UnityEngine.Random.InitState(7);
        var counts = new Dictionary<int, int> { { 2, 0 }, { 3, 0 }, { 4, 0 } };
        // The string lists value;weight pairs separated by #, here with weights 60, 30 and 10 out
        // of 100.
        for (int i = 0; i < 1000; i++) counts[Util.GetRandomValue("2;60#3;30#4;10")]++;
        // The ranges expect about 600, 300 and 100 draws, with slack for chance.
        Assert.InRange(counts[2], 550, 650);
        Assert.InRange(counts[3], 250, 350);
        Assert.InRange(counts[4], 70, 130);
        // With value 4 weighted 0, this draw returns 5.
        Assert.Equal(5, Util.GetRandomValue("4;0#5;100"));
    }
}
