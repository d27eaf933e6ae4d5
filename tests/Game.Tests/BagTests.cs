/*
 * Drives the bag window through its UI the way a player would, checking both the texts it shows
 * and the state of the managers behind it. Each test seeds the item or money managers first, then
 * logs in and taps the main city's bag icon. It then taps tabs, slots and buttons by their
 * hierarchy paths. Shown returns the one tips panel a selection leaves active, Count sums an item
 * over all its stacks, and Drops reads the ids shown in the GetItemTips popup. An item given after
 * the bag opens shows once a tab or slot is tapped again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Area D: the bag (opened from the main city's bag icon), its tabs and the tips panel of each
/// item type: using, selling, splitting and combining, heroes, equipping, inlaying, enemy tips.
/// </summary>
public class BagTests : PlayedGameTest
{
    /// <summary>
    /// Read through the singleton on every access rather than kept in a field.
    /// </summary>
    private static ItemDataMgr Items
    {
        get { return ISingleton<ItemDataMgr>.Instance(); }
    }

    /// <summary>
    /// The money manager; the tests read Coin, Soul and Strategy from it and add Soul through
    /// AddMoneyByType.
    /// </summary>
    private static GameDataMgr Purse
    {
        get { return ISingleton<GameDataMgr>.Instance(); }
    }

    /// <summary>Starts, logs in and taps the main city's bag icon.</summary>
    private static BagUI OpenBag()
    {
        // Logging in first leaves the main city as the current window, which the cast in
        // TapBagIcon needs.
        TestGame.LogIn();
        return TapBagIcon();
    }

    private static BagUI TapBagIcon()
    {
        // The cast throws InvalidCastException if any other window is current.
        MainCityUI city = (MainCityUI)UIManager.Instance.CurShowWnd;
        // The icon is picked by the BagUI row's IconPosOrder in the UI table, so the index comes
        // from table data rather than a fixed position.
        ExecuteEvents.Tap(city.IconBtnList[DicDataManager.GetInstance().dic_UIManager[(int)WindowID.BagUI].IconPosOrder].gameObject);
        // The tap is expected to show the bag at once, with no frame run in between.
        return (BagUI)UIManager.Instance.CurShowWnd;
    }

    private static void Give(uint id, int num)
    {
        // Gives num of the id through the GM path; every call here passes false for the last flag.
        Items.GMGetItem(id, num, false);
    }

    private static void Tap(Component parent, string path)
    {
        // Find takes a slash-separated path below the parent, as "SplitPanel/SplitButton". A wrong
        // path returns null and the .gameObject access throws.
        ExecuteEvents.Tap(parent.transform.Find(path).gameObject);
    }

    /// <summary>Taps a tab of the bag, then the slot of that name.</summary>
    private static void Select(BagUI bag, string tab, string slot = null)
    {
        // Tabs are children of mBagBase, such as "MaterialTab". Slots are children of ItemPanel,
        // named quality and id as "2_1004".
        Tap(bag.mBagBase, tab);
        if (slot != null)
        {
            Tap(bag.mBagBase.ItemPanel.transform, slot);
        }
    }

    /// <summary>The active tips panel of the bag, which must be of type T.</summary>
    private static T Shown<T>(BagUI bag) where T : Component
    {
        GameObject shown = null;
        // Walks every tips panel so it can check that no more than one is active.
        foreach (GameObject tips in bag.TipsList)
        {
            if (tips.activeSelf)
            {
                // A second active panel fails here, before it can replace the first.
                Assert.Null(shown);
                shown = tips;
            }
        }
        // With no panel active, shown stays null and this throws. This is why tests that empty the
        // bag check TipsList directly instead.
        return shown.GetComponent<T>();
    }

    private static List<string> Slots(BagUI bag)
    {
        var names = new List<string>();
        // Visits the direct children in hierarchy order, which is the order the asserts compare,
        // and skips inactive ones.
        foreach (Transform slot in bag.mBagBase.ItemPanel.transform)
        {
            if (slot.gameObject.activeSelf) names.Add(slot.name);
        }
        return names;
    }

    private static int Count(uint id)
    {
        int num = 0;
        // Adds num over every entry, so equipment with one entry per copy counts copies, and a
        // stackable counts its total.
        foreach (ItemInfo info in Items.GetItemListByID(id)) num += info.num;
        return num;
    }

    private static string Text(Component parent, string path)
    {
        return parent.transform.Find(path).GetComponent<Text>().text;
    }

    private static List<uint> Drops()
    {
        var ids = new List<uint>();
        // GameObject.Find only sees active objects, so the popup must be showing or this throws.
        foreach (ItemUI slot in GameObject.Find("GetItemTips").GetComponent<GetItemTips>().ItemList)
        {
            if (slot.gameObject.activeSelf) ids.Add(slot.mID);
        }
        return ids;
    }

    [Fact]
    public void BagListsATabByQualityThenIdPaddedToRowsOfFiveAndShowsTheTipsOfTheSelectedType()
    {
        // Seven copies of four prop ids go to the prop tab; 2001 goes to the material tab.
        Give(1001, 3);
        Give(1004, 1);
        Give(1003, 2);
        Give(1006, 1);
        Give(2001, 5);
        BagUI bag = OpenBag();

        // Quality descending, then id ascending within a quality: 1003 comes before 1004 at
        // quality 2, whatever order they were given in.
        var expected = new List<string> { "3_1006", "2_1003", "2_1004", "1_1001" };
        // Four items still fill ten slots; the blanks are all named "item". The material tab below
        // shows ten slots for a single item too.
        for (int i = 0; i < 6; i++) expected.Add("item");
        Assert.Equal(expected, Slots(bag));
        // The total counts entries, not copies: four entries from seven copies, and the material
        // left out.
        Assert.Equal("总数 4", bag.mBagBase.TotalNum.text);
        // The first slot is already selected on opening, so its prop tips show without any tap.
        ItemPropDevTips prop = Shown<ItemPropDevTips>(bag);
        Assert.Equal("<color=#3a9cf0>魂玉</color>", prop.ItemName.text);

        // Tapping a slot refills the same tips component rather than showing another one.
        Tap(bag.mBagBase.ItemPanel.transform, "2_1004");
        Assert.Equal(new[] { "<color=#4ed77e>锦囊</color>", "道具", "增加策略值", "数量 1", "100" },
            new[] { prop.ItemName.text, prop.Type.text, prop.Dec.text, prop.Num.text, prop.ShowMoney.Num.text });

        // With no slot name, only the tab is tapped, and its first slot becomes the selection.
        Select(bag, "MaterialTab");
        Assert.Equal("2_2001", Slots(bag)[0]);
        Assert.Equal(10, Slots(bag).Count);
        Assert.Equal("数量 5", Shown<ItemMaterDevTips>(bag).Num.text);
        // Turning on the material tab turns the prop tab's toggle off.
        Assert.False(bag.mBagBase.transform.Find("PropTab").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void UsingAPropFromItsTipsDoesItsEffectAndUsesOne()
    {
        // Two copies, so one use leaves a stack to check on the still-open tips.
        Give(1005, 2);
        BagUI bag = OpenBag();

        // Using 1005 adds 1000 coin, takes one copy and refreshes both the count text and the
        // bag's money display.
        ExecuteEvents.Tap(Shown<ItemPropDevTips>(bag).UseButton);

        Assert.Equal(1000, Purse.Coin);
        Assert.Equal(1, Count(1005));
        Assert.Equal("数量 1", Shown<ItemPropDevTips>(bag).Num.text);
        Assert.Equal("1000", bag.showMoney.Num.text);
    }

    [Fact]
    public void EachPropTypeRestoresGivesOrMovesAndTheHpAndMpPropsOpenTheirWindowInstead()
    {
        foreach (uint id in new uint[] { 1001, 1003, 1004, 1006, 1007, 1010 }) Give(id, 1);
        BagUI bag = OpenBag();
        // The first army is set to 20% hp and 80% mp, so the restore can be seen on both.
        ArmyProp army = ArmyDataMgr.Instance().GetArmyList()[0];
        army.HpPercent = 0.2f;
        army.MpPercent = 0.8f;

        // The tab is tapped again first so the slot list includes the items given before opening.
        Select(bag, "PropTab", "2_1003");
        ExecuteEvents.Tap(Shown<ItemPropDevTips>(bag).UseButton);
        // Hp goes from 0.2 to 0.7, and mp from 0.8 ends at exactly 1.
        Assert.Equal(new[] { 0.7f, 1f }, new[] { army.HpPercent, army.MpPercent });
        Tap(bag.mBagBase.ItemPanel.transform, "2_1004");
        ExecuteEvents.Tap(Shown<ItemPropDevTips>(bag).UseButton);
        Assert.Equal(120, Purse.Strategy);
        Tap(bag.mBagBase.ItemPanel.transform, "3_1006");
        ExecuteEvents.Tap(Shown<ItemPropDevTips>(bag).UseButton);
        Assert.Equal(100, Purse.Soul);
        Tap(bag.mBagBase.ItemPanel.transform, "3_1007");
        ExecuteEvents.Tap(Shown<ItemPropDevTips>(bag).UseButton);
        // 1007 drops one hero piece. Its hero is piece minus 20000 and has rarity 3, and five of
        // the piece land in the bag.
        uint piece = Drops()[0];
        Assert.Equal(3, DicDataManager.GetInstance().dic_Hero[piece - 20000].Rare);
        Assert.Equal(new[] { 1, 5 }, new[] { Drops().Count, Count(piece) });
        Tap(bag.mBagBase.ItemPanel.transform, "4_1010");
        ExecuteEvents.Tap(Shown<ItemPropDevTips>(bag).UseButton);
        // 1010 shows no drop popup; its result is checked through the tip texts.
        Assert.Contains("成功使用昆仑镜", TestGame.TipTexts());
        // Each of these was given once and is used up by its single use.
        foreach (uint id in new uint[] { 1003, 1004, 1006, 1007, 1010 }) Assert.Equal(0, Count(id));

        // With the others gone, 1001 is the first slot and is selected without a tap.
        Assert.Equal(new List<string> { "1_1001" }, Slots(bag).GetRange(0, 1));
        ExecuteEvents.Tap(Shown<ItemPropDevTips>(bag).UseButton);
        // Using 1001 opens UsePropUI instead of acting at once, so its copy is still in the bag.
        Assert.Equal(WindowID.UsePropUI, UIManager.Instance.CurShowWnd.wndID);
        Assert.Equal(1, Count(1001));
    }

    [Fact]
    public void TheBoxOpensOnlyWithAKeyAndGivesThreeOfItsDrops()
    {
        Give(1008, 1);
        BagUI bag = OpenBag();

        // Without the key 1009, the use is refused with a tip and the box is kept.
        ExecuteEvents.Tap(Shown<ItemPropDevTips>(bag).UseButton);
        Assert.Equal(new List<string> { "钥匙不足" }, TestGame.TipTexts());
        Assert.Equal(1, Count(1008));

        // The key arrives after the bag is open; tapping the box's slot again rereads the tips.
        Give(1009, 1);
        Tap(bag.mBagBase.ItemPanel.transform, "3_1008");
        ExecuteEvents.Tap(Shown<ItemPropDevTips>(bag).UseButton);
        List<uint> drops = Drops();
        Assert.Equal(3, drops.Count);
        // Each of the three drops must come from this five-entry pool for key 1009 and be in the
        // bag afterwards.
        var pool = new List<DropItem>(ItemUseMgr.Instance().GetBoxList(1009));
        Assert.Equal(new uint[] { 1001, 1005, 2001, 2011, 1902 }, pool.ConvertAll(d => d.id).ToArray());
        foreach (uint id in drops) Assert.True(Count(id) > 0);
        // One box and one key are both spent by the opening.
        Assert.Equal(new[] { 0, 0 }, new[] { Count(1008), Count(1009) });
    }

    [Fact]
    public void SellingFromTheTipsPaysTheSalePriceOfTheWholeStackAfterTheOk()
    {
        Give(1001, 3);
        BagUI bag = OpenBag();

        // The sell button opens an ItemSellTips confirmation for the whole stack of three.
        Tap(Shown<ItemPropDevTips>(bag), "SellButton");
        GameObject sell = GameObject.Find("ItemSellTips");
        Assert.Equal("出售<color=#ffffff>金创药</color>x3", Text(sell.transform, "Content"));
        ItemPriceUI price = sell.GetComponentInChildren<ItemPriceUI>();
        // The price panel hides its first money entry and shows the other two.
        Assert.Equal(new[] { false, true, true }, Array.ConvertAll(price.Moneylist, m => m.gameObject.activeSelf));
        Assert.Equal(new[] { "1", "50" }, new[] { price.Moneylist[1].Num.text, price.Moneylist[2].Num.text });
        // Cancel closes the popup, and a frame is run before the stack of three is checked
        // unchanged.
        Tap(sell.transform, "Cancel");
        PlayerLoop.Frame();
        Assert.Equal(3, Count(1001));

        // A second sell opens a fresh popup, which OK confirms this time.
        Tap(Shown<ItemPropDevTips>(bag), "SellButton");
        Tap(GameObject.Find("ItemSellTips").transform, "OK");
        PlayerLoop.Frame();
        Assert.Null(GameObject.Find("ItemSellTips"));
        // 150 coin is three times the 50 shown in the popup, paid for the whole stack.
        Assert.Equal(150, Purse.Coin);
        Assert.Equal(0, Count(1001));
        Assert.Equal("总数 0", bag.mBagBase.TotalNum.text);
        // The bag is now empty, so no tips panel stays active and Shown would throw.
        Assert.All(bag.TipsList, t => Assert.False(t.activeSelf));
    }

    [Fact]
    public void MaterialsSplitIntoTheLowerAndCombineIntoTheHigherWhenThereAreEnough()
    {
        // One 2002 and four 2001 are given; splitting the 2002 gives +2, so 2001 goes from 4 to 6.
        Give(2002, 1);
        Give(2001, 4);
        Give(2011, 4);
        BagUI bag = OpenBag();
        Select(bag, "MaterialTab");
        ItemMaterDevTips tips = Shown<ItemMaterDevTips>(bag);
        Assert.Equal("2002", tips.ItemID.ToString());
        Assert.Equal("<color=#4ed77e>+2</color>", tips.SplitToNum.text);

        // The split acts at once, with no confirmation popup.
        Tap(tips, "SplitPanel/SplitButton");
        Assert.Equal(new[] { 0, 6 }, new[] { Count(2002), Count(2001) });
        // 2001 has no split panel. Each of the two combines below turns three 2001 into one 2002,
        // so 6 becomes 0 and 2002 becomes 2.
        Tap(bag.mBagBase.ItemPanel.transform, "2_2001");
        Assert.False(tips.SplitPanel.activeSelf);
        Tap(tips, "SynthesPanel/SysthButton");
        Tap(tips, "SynthesPanel/SysthButton");
        Assert.Equal(new[] { 2, 0 }, new[] { Count(2002), Count(2001) });

        // 2011 has 4 of the 5 needed, so the cost shows as "-5" in red and the button is disabled.
        Tap(bag.mBagBase.ItemPanel.transform, "1_2011");
        Assert.Equal("<color=#f03a3a>-5</color>", tips.SynthFromNum.text);
        Assert.False(tips.SysthButton.interactable);
        // Tapping the disabled button changes nothing: still 4 of 2011 and none of 2012.
        Tap(tips, "SynthesPanel/SysthButton");
        Assert.Equal(new[] { 4, 0 }, new[] { Count(2011), Count(2012) });
    }

    [Fact]
    public void AHeroAdvancesOnPiecesAndStonesAfterTheBoxAsksAndLevelsUpOnSoul()
    {
        // The hero at rarity 4 needs 30 pieces to advance; 20 pieces and ten 1902 stones cover it,
        // and 150 soul is added for one level.
        Give(42102, 1);
        Give(62102, 20);
        Give(1902, 10);
        Purse.AddMoneyByType(MoneyType.MoneyType_Soul, 150, null, false);
        BagUI bag = OpenBag();
        Select(bag, "RoleTab");
        ItemRoleDevTips tips = Shown<ItemRoleDevTips>(bag);
        ItemInfo hero = tips.itemInfo;
        Assert.Equal(new[] { "生命", "600", "武圣", "锋矢阵", "全军攻击+2%", "<color=#c45cf0>史诗</color>" },
            new[] { tips.AttrUIList[0].AttrName.text, tips.AttrUIList[0].AttrValue.text, tips.skill.Name.text,
                tips.Zhenxing.Name.text, tips.Zhenxing.Dec.text, tips.Rare.text });
        // Rarity 4 reads the third cost of the next quality: 30, of which the 20 pieces pay 20.
        Assert.Equal(new[] { "<color=#ff2f2f>20</color>/30", "<color=#4ed77e>10</color>" }, new[] { tips.PieceNum.text, tips.NvWoShi.text });

        // Advancing asks first in a MessageBox; Cancel and a frame leave the quality at 1.
        ExecuteEvents.Tap(tips.AndancedButton.gameObject);
        Tap(GameObject.Find("MessageBox").transform, "Cancel");
        PlayerLoop.Frame();
        Assert.Equal(1, hero.m_qaulity);
        ExecuteEvents.Tap(tips.AndancedButton.gameObject);
        Assert.Equal("是否消耗10女蜗石", Text(GameObject.Find("MessageBox").transform, "Content"));
        // OK spends all 20 pieces and 10 stones, raises the quality to 2 and adds 60 to the 600
        // hp.
        Tap(GameObject.Find("MessageBox").transform, "OK");
        Assert.Equal(2, hero.m_qaulity);
        Assert.Equal(new[] { 0, 0 }, new[] { Count(62102), Count(1902) });
        // With nothing left to spend, the advance button is disabled.
        Assert.Equal("600+<color=#4ed77e>60</color>", tips.AttrUIList[0].AttrValue.text);
        Assert.False(tips.AndancedButton.interactable);

        // One level costs 100 soul, 150 to 50. The next level needs 200, shown in red because 50
        // is short, so the button is disabled.
        ExecuteEvents.Tap(tips.UpgradeButton.gameObject);
        Assert.Equal(new[] { 2, 50 }, new[] { (int)hero.level, Purse.Soul });
        Assert.Equal(new[] { "2", "<color=#ff2f2f>200</color>" }, new[] { tips.CurLevel.text, tips.NeedSoul.text });
        Assert.False(tips.UpgradeButton.interactable);

        // Tapping the skill opens ItemSkillTips with level 1 and no experience yet.
        ExecuteEvents.Tap(tips.skill.gameObject);
        ItemSkillTips skill = GameObject.Find("ItemSkillTips").GetComponent<ItemSkillTips>();
        Assert.Equal(new[] { "全军攻击提升15%", "技能等级 <color=#ffffff>1</color>", "技能经验 0/3", "消耗法力 30" },
            new[] { skill.Dec.text, skill.SkillLevel.text, skill.SkillExp.text, skill.SkillCost.text });
        // Tapping the card opens ItemShowIllustraTips with the hero's card sprite.
        ExecuteEvents.Tap(tips.Card.gameObject);
        ItemShowIllustraTips card = GameObject.Find("ItemShowIllustraTips").GetComponent<ItemShowIllustraTips>();
        Assert.Equal(new[] { "card_42102", "蜀汉武将" }, new[] { card.Card.sprite.name, card.Dec.text });
    }

    [Fact]
    public void PiecesShowMoreOfTheHeroAsTheyGrowAndCombineIntoItWithStonesMakingUpTheRest()
    {
        // Three of the five pieces needed: the tips show hp, but the skill name is empty and the
        // card text is hidden.
        Give(62103, 3);
        BagUI bag = OpenBag();
        Select(bag, "PieceTab");
        ItemRolePieceTips tips = Shown<ItemRolePieceTips>(bag);
        Assert.Equal("生命", tips.AttrUIList[0].AttrName.text);
        Assert.Equal("", tips.skill.Name.text);
        Assert.False(tips.CardDec.gameObject.activeSelf);
        // The missing 2 pieces are asked of the stones, and the bag holds none, so both numbers
        // are red and advancing is disabled.
        Assert.Equal(new[] { "<color=#ff2f2f>3</color>/5", "<color=#ff2f2f>2</color>" }, new[] { tips.PieceNum.text, tips.NvWoShi.text });
        Assert.False(tips.AndancedButton.interactable);

        // The info button shows information row 104's text.
        Tap(tips, "InfoButton");
        ItemShowInfoTips info = GameObject.Find("ItemShowInfoTips").GetComponent<ItemShowInfoTips>();
        Assert.Equal(DicDataManager.GetInstance().dic_Information[104].TEXT, info.Content.text);

        // Two stones cover the two missing pieces. Tapping another tab and back refreshes the tips
        // that are still open.
        Give(1902, 2);
        Select(bag, "RoleTab");
        Select(bag, "PieceTab");
        // Confirming turns 3 pieces and 2 stones into one 42103 and leaves neither.
        ExecuteEvents.Tap(tips.AndancedButton.gameObject);
        Tap(GameObject.Find("MessageBox").transform, "OK");
        Assert.Equal(new[] { 1, 0, 0 }, new[] { Count(42103), Count(62103), Count(1902) });
    }

    [Fact]
    public void EquipmentTipsShowTheRolledValuePlusItsStonesTheTypeThePriceAndOneSlotPerQuality()
    {
        // The stone is inlaid into slot 1 through the manager, before the bag opens.
        Give(3003, 1);
        Give(2002, 1);
        ItemInfo blade = Items.GetItemListByID(3003)[0];
        Items.InlayItem(blade, 2002, 1);
        // The base attack is rolled per copy, so it is read back from the item instead of being
        // fixed.
        int rolled = blade.EquipAttrList[0].attrValue;
        BagUI bag = OpenBag();
        Select(bag, "EquipTab");
        ItemEquipDevTips tips = Shown<ItemEquipDevTips>(bag);

        // The total is base + star 0 + inlay 10. The second attribute has no inlay, so its base
        // and total are both 12.
        Assert.Equal(new[] { "武器", "攻击", rolled.ToString(), "0", "10", (rolled + 10).ToString(), "12", "12", "300" },
            new[] { tips.Type.text, tips.NameAttr1.text, tips.BaseAttr1.text, tips.AStarAttr1.text, tips.InlayAttr1.text,
                tips.TotalAttr1.text, tips.BaseAttr2.text, tips.TotalAttr2.text, tips.PriceUI.Num.text });
        Assert.False(tips.RiseStarPanel.activeSelf);
        // Three inlay slots show and two stay hidden.
        Assert.Equal(new[] { true, true, true, false, false }, Array.ConvertAll(tips.Inlay.Inlaylist, s => s.gameObject.activeSelf));
        // Slot 0 is empty and shows no bonus; slot 1 holds 2002 for +10.
        Assert.Equal(new[] { "", "+10" }, new[] { tips.Inlay.Inlaylist[0].AddAtk.text, tips.Inlay.Inlaylist[1].AddAtk.text });
        Assert.Equal("icon_2002", tips.Inlay.Inlaylist[1].SelectStone.sprite.name);
    }

    [Fact]
    public void InlayPutsAStoneInASlotReplacesItAndClearAllSendsEveryStoneBack()
    {
        Give(3003, 1);
        Give(2001, 2);
        Give(2002, 1);
        BagUI bag = OpenBag();
        Select(bag, "EquipTab");
        ItemEquipDevTips tips = Shown<ItemEquipDevTips>(bag);
        InlayItem slot = tips.Inlay.Inlaylist[0];

        // Tapping a slot opens its stone choice under StoneRoot. The first "Stone" there is 2001,
        // which takes one from the bag and adds 5 attack.
        ExecuteEvents.Tap(slot.gameObject);
        Assert.True(slot.StoneRoot.activeSelf);
        Tap(slot.StoneRoot.transform, "Stone");
        Assert.Equal(new uint[] { 2001, 0, 0, 0, 0 }, tips.itemInfo.InlayStones);
        Assert.Equal(new[] { 1, 1 }, new[] { Count(2001), Count(2002) });
        Assert.Equal("5", tips.InlayAttr1.text);
        // A frame runs before reopening the choice, as it does after each inlay here.
        PlayerLoop.Frame();

        // The slot's own stone is left out of the choice, and a remove button comes last.
        ExecuteEvents.Tap(slot.gameObject);
        PlayerLoop.Frame();
        var choice = new List<string>();
        foreach (Transform c in slot.StoneRoot.transform) choice.Add(c.name + " " + c.GetComponent<InlayItemcase>().icon.sprite?.name);
        Assert.Equal(new List<string> { "Stone icon_2002", "RemoveStone " }, choice);
        // Replacing 2001 with 2002 returns the 2001: two in the bag, no 2002 left.
        Tap(slot.StoneRoot.transform, "Stone");
        Assert.Equal(2002u, tips.itemInfo.InlayStones[0]);
        Assert.Equal(new[] { 2, 0 }, new[] { Count(2001), Count(2002) });
        PlayerLoop.Frame();

        // Slot 2 takes a 2001, the only stone still offered. 10 from slot 0 plus 5 gives 15.
        ExecuteEvents.Tap(tips.Inlay.Inlaylist[2].gameObject);
        Tap(tips.Inlay.Inlaylist[2].StoneRoot.transform, "Stone");
        Assert.Equal("15", tips.InlayAttr1.text);
        // Clear returns both stones, 2 of 2001 and 1 of 2002, and the inlay bonus drops to 0.
        Tap(tips.Inlay, "ClearButton");
        Assert.False(tips.itemInfo.IsInlayStones());
        Assert.Equal(new[] { 2, 1 }, new[] { Count(2001), Count(2002) });
        Assert.Equal("0", tips.InlayAttr1.text);
    }

    [Fact]
    public void SellingAnInlaidEquipmentGivesItsStonesBack()
    {
        // The stone goes into slot 0 before opening; selling pays 100 coin and puts the 2001 back
        // in the bag.
        Give(3001, 1);
        Give(2001, 1);
        Items.InlayItem(Items.GetItemListByID(3001)[0], 2001, 0);
        BagUI bag = OpenBag();
        Select(bag, "EquipTab");

        Tap(Shown<ItemEquipDevTips>(bag), "SellButton");
        Tap(GameObject.Find("ItemSellTips").transform, "OK");
        Assert.Equal(new[] { 100, 0, 1 }, new[] { Purse.Coin, Count(3001), Count(2001) });
    }

    [Fact]
    public void EnemyTipsShowTheEnemyTableItsKillsSkillDropsAndCard()
    {
        Give(52002, 1);
        BagUI bag = OpenBag();
        // The kill count is set after opening but before the tab is tapped, and the tab shows it
        // as "3".
        ISingleton<EnemyDataMgr>.Instance().KillNumList[52002] = 3;
        Select(bag, "EnemyTab");
        ItemEnemyTips tips = Shown<ItemEnemyTips>(bag);

        Assert.Equal(new[] { "800", "90", "黄巾", "山地", "<color=#ffffff>鱼鳞阵</color>", "<color=#f0a03a>传说</color>", "3" },
            new[] { tips.HpText.text, tips.AtkText.text, tips.Camp.text, tips.Terrain.text, tips.ZhenXing.text, tips.Rare.text, tips.KillNum.text });
        // Six drop tiers are listed. The first two show counts 100 and 2; the third hides its
        // count.
        Assert.Equal(new[] { "一阶掉落", "100", "二阶掉落", "2", "六阶掉落" },
            new[] { tips.DropList[0].Dec.text, tips.DropList[0].itmeUI.Count.text, tips.DropList[1].Dec.text,
                tips.DropList[1].itmeUI.Count.text, tips.DropList[5].Dec.text });
        // An enemy skill shows no level, both on the tips and in the skill popup, only its mana
        // cost.
        Assert.False(tips.DropList[2].itmeUI.Count.gameObject.activeSelf);
        Assert.False(tips.skill.Level.gameObject.activeSelf);

        ExecuteEvents.Tap(tips.skill.gameObject);
        ItemSkillTips skill = GameObject.Find("ItemSkillTips").GetComponent<ItemSkillTips>();
        Assert.False(skill.SkillLevel.gameObject.activeSelf);
        Assert.Equal("消耗法力 10", skill.SkillCost.text);
        ExecuteEvents.Tap(tips.Card.gameObject);
        Assert.Equal("card_52002", GameObject.Find("ItemShowIllustraTips").GetComponent<ItemShowIllustraTips>().Card.sprite.name);
    }
}
