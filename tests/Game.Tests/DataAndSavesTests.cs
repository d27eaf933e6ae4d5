/*
 * Checks the data layer with no UI. TestGame.NewGame sets up a fresh game and returns its save
 * folder, and TestGame.Restart continues from the files written before it. The tests cover table
 * loading, first-game seeding, save round trips, table lookups, the item manager's stacking rules
 * and refusing to overdraw money.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

public class DataAndSavesTests
{
    [Fact]
    public void NewGameLoadsEveryTableSeedsTheManagersAndWritesTheSaves()
    {
        string dir = TestGame.NewGame();

        DicDataManager dic = DicDataManager.GetInstance();
        // Reflection visits every public instance field whose type implements IDictionary, and
        // each must hold at least one entry. The field name is the failure message, and other
        // fields are skipped.
        foreach (FieldInfo field in typeof(DicDataManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (typeof(IDictionary).IsAssignableFrom(field.FieldType))
            {
                Assert.True(((IDictionary)field.GetValue(dic)).Count > 0, field.Name);
            }
        }
        // The starting hero 42101 sits in the equip package at (0, 4), and slot 4 of the first
        // army's equipment ids is that hero.
        ItemInfo hero = ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(42101);
        Assert.Equal(PackageType.PackageType_Equip, hero.package_type);
        Assert.Equal(0, hero.package_pos.x);
        Assert.Equal(4, hero.package_pos.y);
        Assert.Equal(42101u, ArmyDataMgr.Instance().GetArmyList()[0].GetArmyAllEquipmentID()[4]);
        Assert.Equal(1, ArmyDataMgr.Instance().GetCanBattleArmyNum());
        Assert.Equal(10, ISingleton<AchievementMgr>.Instance().AchievementList.Count);
        Assert.NotEmpty(ISingleton<JunXianMgr>.Instance().UnlockList);
        Assert.Equal(1, ISingleton<ActivityMgr>.Instance().LoginDay);
        // Each manager writes its save as name + ".json" in the returned folder.
        foreach (string save in new[] { "BagData", "AchievementData", "JunXianData", "ActivityData", "IllustratedData" })
        {
            Assert.True(File.Exists(Path.Combine(dir, save + ".json")), save);
        }
    }

    [Fact]
    public void ContinueReadsEveryManagerBackFromTheSaves()
    {
        TestGame.NewGame();
        ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, 500, null, false);
        ISingleton<ItemDataMgr>.Instance().GMGetItem(1001, 3, false);
        // The five arguments come back as MapState, MapCounty, MapLevel, PostionX and PostionY, in
        // that order.
        ISingleton<PlayerMapMgr>.Instance().SavePlayerMap(1, 2, 3, 4, 5);
        // After FinishGuid, IsGuid must read false again after the restart.
        ISingleton<GameDataMgr>.Instance().FinishGuid();

        TestGame.Restart();

        Assert.Equal(500, ISingleton<GameDataMgr>.Instance().Coin);
        Assert.False(ISingleton<GameDataMgr>.Instance().IsGuid);
        Assert.Equal(3, ISingleton<ItemDataMgr>.Instance().GetItemNumByID(1001));
        // Still exactly one starting hero after the restart, so it is not given a second time.
        Assert.Single(ISingleton<ItemDataMgr>.Instance().GetItemListByID(42101));
        PlayerMapMgr map = ISingleton<PlayerMapMgr>.Instance();
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { map.MapState, map.MapCounty, map.MapLevel, map.PostionX, map.PostionY });
        // The starting hero counts once toward the unlock achievement for illustrated roles.
        Assert.Equal(1, ISingleton<AchievementMgr>.Instance().GetAchSliderByType((int)AchievementType.UnlockIllustraedRole));
        Assert.Contains(42101u, ISingleton<IllstratedDataMgr>.Instance().GetList());
        Assert.Equal(1, ISingleton<ActivityMgr>.Instance().LoginDay);
        Assert.Equal(42101u, ArmyDataMgr.Instance().GetArmyList()[0].GetArmyAllEquipmentID()[4]);
    }

    [Fact]
    public void TableLookups()
    {
        TestGame.NewGame();
        DicDataManager dic = DicDataManager.GetInstance();

        Assert.Equal(42101u, dic.GetItemDataByID(42101).ID);
        // A missing id gives null for item records, and 0 rather than null for the hero of a
        // skill.
        Assert.Null(dic.GetItemDataByID(99999));
        uint skill = dic.dic_Hero[42101].Skill;
        Assert.Equal(42101u, dic.GetHeroIDBySkillID(skill));
        Assert.Equal(0u, dic.GetHeroIDBySkillID(99999));
        // The -1 marker takes the skill's value for the owning hero's skill level (1: the first).
        string[] values = dic.dic_Skill[skill].Value.Split(AppConst.GameFenHao);
        // The skill's Value is split on AppConst.GameFenHao, and the first entry is the level 1
        // value checked against both buff lookups.
        List<EBuffParam> buffs = dic.GetBuffListBySkillID(skill);
        Assert.Contains(buffs, b => b.buffValue == float.Parse(values[0]));
        Assert.Equal(float.Parse(values[0]), dic.GetBuffValueBySkill(skill));
        Assert.Equal(dic.dic_Item[42101].ID, dic.GetItemByName(dic.dic_Item[42101].Name).ID);
        Assert.Null(dic.GetItemByName("no such item"));
        Assert.Null(dic.GetSoundUi("no such window"));
        Assert.Equal("HeroAtlas", dic.GetAtlasName("icon_42101"));
        // An unknown sprite gives string.Empty, while name lookups for items and sounds give null.
        Assert.Equal(string.Empty, dic.GetAtlasName("no such sprite"));
    }

    [Fact]
    public void AddItemStacksStackablesAndTurnsADuplicateHeroIntoPieces()
    {
        TestGame.NewGame();
        ItemDataMgr bag = ISingleton<ItemDataMgr>.Instance();
        DicDataManager dic = DicDataManager.GetInstance();

        // Two stacks of the same stackable merge into one entry: 2 + 3 = 5.
        bag.AddItem(new ItemInfo(dic.dic_Item[1001], 2), false, false);
        bag.AddItem(new ItemInfo(dic.dic_Item[1001], 3), false, false);
        Assert.Single(bag.GetItemListByID(1001));
        Assert.Equal(5, bag.GetItemNumByID(1001));

        // Equipment does not stack: one entry per copy.
        bag.GMGetItem(3001, 2, false);
        Assert.Equal(2, bag.GetItemListByID(3001).Count);

        // A second copy of a hero becomes ten of its piece (hero id + 20000).
        bag.AddItem(new ItemInfo(dic.dic_Item[42101], 1), false, false);
        Assert.Single(bag.GetItemListByID(42101));
        Assert.Equal(10, bag.GetItemNumByID(62101));

        // Money goes to the purse, not the bag.
        bag.AddItem(new ItemInfo(dic.dic_Item[1], 70), false, false);
        Assert.Equal(70, ISingleton<GameDataMgr>.Instance().Coin);
        Assert.Empty(bag.GetItemListByID(1));
    }

    [Fact]
    public void LoadedSavesAreNotReseeded()
    {
        TestGame.NewGame();
        // Entry 1 is changed and saved before the restart. Reading back 7 shows that the loaded
        // list was kept and not seeded again.
        ISingleton<AchievementMgr>.Instance().AchievementList[1].FinishNum = 7;
        ISingleton<AchievementMgr>.Instance().SaveAchievementData();
        AchievementMgr seeded = ISingleton<AchievementMgr>.Instance();
        Assert.Equal(5, seeded.AchArmyAttrList.Count);
        // Seeding gives five army attribute entries, each with attribute ids 1101 and 1103.
        Assert.All(seeded.AchArmyAttrList, a => Assert.Equal(new uint[] { 1101, 1103 }, a.attrlist.ConvertAll(x => x.id).ToArray()));

        TestGame.Restart();

        Assert.Equal(10, ISingleton<AchievementMgr>.Instance().AchievementList.Count);
        Assert.Equal(7, ISingleton<AchievementMgr>.Instance().AchievementList[1].FinishNum);
        // The starting hero is given once, to a new game only.
        Assert.Single(ISingleton<ItemDataMgr>.Instance().Itemlist);
    }

    [Fact]
    public void MoneyCannotGoBelowZero()
    {
        TestGame.NewGame();
        GameDataMgr purse = ISingleton<GameDataMgr>.Instance();
        bool paid = false;
        purse.AddMoneyByType(MoneyType.MoneyType_Coin, 100, null, false);

        // Taking 150 from 100 is refused: the callback does not run and the coin stays 100.
        purse.AddMoneyByType(MoneyType.MoneyType_Coin, -150, () => paid = true, false);
        Assert.False(paid);
        Assert.Equal(100, purse.Coin);

        // Taking exactly 100 reaches 0 and runs the callback.
        purse.AddMoneyByType(MoneyType.MoneyType_Coin, -100, () => paid = true, false);
        Assert.True(paid);
        Assert.Equal(0, purse.GetMoneyByType(MoneyType.MoneyType_Coin));
    }
}
