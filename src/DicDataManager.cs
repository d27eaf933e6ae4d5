/*
 * Holds the game's static tables in memory as dictionaries keyed by a field of each row, and
 * provides a few lookups over them. A single shared instance comes from GetInstance. Its
 * LoadAllCsvData coroutine first runs PreLoadCsvData for the UI, global-variable and language
 * tables. It then calls one Load method per table with a frame yield after each, and near the end
 * hands saved player data to the game managers through LoadSaveData. Each Load method asks
 * ProtoTool to load a named table and build a map from its tlist rows. Lookups such as
 * GetItemDataByID and GetBuffListBySkillID read those maps, so they work only after the matching
 * Load methods have run. GetAtlasName fills its own atlas map lazily on first use.
 */
using System.Collections.Generic;
using dbc;
using UnityEngine;

/// <summary>
/// The dictionaries are public fields and stay null until their Load method runs. Calling a lookup
/// on a table that is not loaded yet throws NullReferenceException instead of returning null.
/// </summary>
public class DicDataManager
{
    #region instance
    /// <summary>
    /// Created lazily by GetInstance and shared by every caller that goes through it.
    /// </summary>
    private static DicDataManager Instance;
    #endregion
    #region ALL DataType
    /// <summary>
    /// Each dictionary below holds one entry per table row, keyed by the field name passed to
    /// ProtoTool.BuildMap in its Load method, which is usually ID. The declared key type (int, uint
    /// or string) decides what type callers must use when indexing.
    /// </summary>
    public Dictionary<int, dbc.UIManager> dic_UIManager;
    public Dictionary<uint, Item> dic_Item;
    public Dictionary<uint, ItemUse> dic_ItemUse;
    /// <summary>
    /// Keyed by the UniqueID text field instead of a number, and filled during PreLoadCsvData.
    /// </summary>
    public Dictionary<string, GlobalVariables> m_GlobalVariables;
    public Dictionary<uint, Sound> dic_Sound;//配置音效表数据
    public Dictionary<string, SoundUI> dic_SoundUI;//UI绑定音效表数据
    public Dictionary<string, Hint> dic_LanguageText;//语言表的数据
    /// <summary>
    /// dic_LanguageText and dic_LanguageID index the same Hint table, one by UniqueID and one by
    /// ID. LoadLanguageData builds both from a single load.
    /// </summary>
    public Dictionary<int, Hint> dic_LanguageID;//语言表的数据
    public Dictionary<int, Information> dic_Information;
    public Dictionary<uint, Buff> dic_Buff;//buff表的数据
    public Dictionary<uint, Skill> dic_Skill;//技能表的数据
    public Dictionary<uint, Demo_hero> dic_hero_demo; //初始化的时候将表中所有的数值保存在dic_hero_demo中
    /// <summary>
    /// Built by LoadItemUse from the same ItemUse table that LoadItemUseData uses for dic_ItemUse.
    /// The two fields are filled at different steps of LoadAllCsvData, and they differ only in the
    /// case of their names.
    /// </summary>
    public Dictionary<uint, ItemUse> dic_itemUse;
    public Dictionary<uint, ItemSynthesis> dic_itemSynth;
    public Dictionary<uint, ItemSplit> dic_itemSplit;
    public Dictionary<uint, Equip> dic_Equip;
    public Dictionary<uint, EquipLevel> dic_EquipLevel;
    public Dictionary<uint, Hero> dic_Hero;
    public Dictionary<uint, Inlay> dic_Inaly;
    public Dictionary<uint, RiseStar> dic_RiseStar;
    public Dictionary<uint, Advanced> dic_Advanced;
    public Dictionary<uint, Upgrade> dic_Upgrade;
    public Dictionary<uint, HeroLevel> dic_HeroLevel;
    public Dictionary<uint, Explain> dic_Explain;
    public Dictionary<uint, Enemy> dic_Enemy;
    public Dictionary<uint, EnemyLevel> dic_EnemyLevel;
    public Dictionary<uint, MapTrigger> dic_MapTrigger;
    /// <summary>
    /// Int-keyed, like dic_UIManager, dic_Information, dic_Barracks, dic_ZhouID and dic_UpStar. A
    /// uint key will not find entries in these maps.
    /// </summary>
    public Dictionary<int, TriggerRare> dic_TriggerRare;
    public Dictionary<uint, TriggerLevel> dic_TriggerLevel;
    public Dictionary<uint, MapEnemy> dic_MapEnemy;
    public Dictionary<uint, MapBox> dic_MapBox;
    public Dictionary<uint, CityEnemy> dic_CityEnemy;
    public Dictionary<uint, Formation> dic_Formation;
    public Dictionary<uint, MapSkill> dic_MapSkill;
    public Dictionary<uint, Junxian> dic_JunXian;
    public Dictionary<int, Barracks> dic_Barracks;
    public Dictionary<uint, MapID> dic_MapID;
    public Dictionary<uint, Celuefu> dic_Strategy;
    public Dictionary<int, ZhouID> dic_ZhouID;
    public Dictionary<uint, Xiangke> dic_XiangKe;
    public Dictionary<uint, Postion> dic_Postion;
    public Dictionary<uint, PagodaEnemy> dic_Pagoda;
    public Dictionary<uint, PropShop> dic_PropShop;
    public Dictionary<uint, InPreciousShop> dic_InPreciousShop;
    public Dictionary<uint, PreciousShop> dic_PreciousShop;
    public Dictionary<uint, Dak> dic_Dak;
    public Dictionary<uint, Train> dic_Train;
    public Dictionary<uint, Smithy> dic_Smithy;
    public Dictionary<uint, MakeEquip> dic_MakeEquip;
    public Dictionary<uint, Shenbing> dic_Shenbing;
    public Dictionary<uint, Mines> dic_Mines;
    public Dictionary<uint, RandomItem> dic_RandomItem;
    public Dictionary<uint, Bar> dic_Bar;
    public Dictionary<uint, Mall> dic_Mall;
    public Dictionary<uint, Recharge> dic_Recharge;
    public Dictionary<uint, Thing> dic_Things;
    public Dictionary<uint, DongEnemy> dic_DongEnemy;
    public Dictionary<uint, BaoEnemy> dic_BaoEnemy;
    public Dictionary<uint, Npc> dic_Npc;
    public Dictionary<uint, Say> dic_Dialog;
    public Dictionary<uint, Task> dic_Task;
    public Dictionary<uint, Chengjiu> dic_Achievement;
    public Dictionary<uint, Yinju> dic_Yinju;
    public Dictionary<uint, Mapping> dic_Mapping;
    public Dictionary<uint, Activity> dic_Activity;
    public Dictionary<uint, Activity1> dic_Activity_Qiandao;
    public Dictionary<uint, Activity2> dic_Activity_Online;
    public Dictionary<uint, Activity3> dic_Activity_JunXian;
    public Dictionary<uint, Activity4> dic_Activity_Login;
    public Dictionary<uint, Activity5> dic_Activity_Recharge;
    public Dictionary<uint, Activity6> dic_Activity_RechargeTotal;
    public Dictionary<uint, Activity7> dic_Activity_CostTotal;
    public Dictionary<uint, Activity8> dic_Activity_Code;
    public Dictionary<uint, ActivityReward> dic_Activity_Reward;
    public Dictionary<int, UpStar> dic_UpStar;
    public Dictionary<uint, vip> dic_Vip;
    public Dictionary<uint, DoorEnemy> dic_DoorEnemy;
    public Dictionary<uint, UpdateMap> dic_UpdateMap;
    public Dictionary<uint, TreasureMap> dic_TreasureMap;
    public Dictionary<uint, YzEnemy> dic_YzEnemy;
    public Dictionary<uint, YzDayItem> dic_YzDayItem;
    public Dictionary<uint, Rongyu> dic_Rongyu;
    /// <summary>
    /// Maps atlas keys to atlas names. It is empty until the first GetAtlasName call fills it from
    /// a JSON text asset.
    /// </summary>
    private Dictionary<string, string> atlasDict = new Dictionary<string, string>();
    #endregion

    /// <summary>
    /// Built from Application.dataPath plus a fixed relative path, and fixed for the life of the
    /// instance because it is readonly.
    /// </summary>
    public readonly string AtlasSavePath = Application.dataPath + "/Resources/ConfigData/Atlas.txt";

    /// <summary>
    /// Because the constructor is public, instances other than the shared one can be created. Such
    /// an instance starts with every table null and is not the one GetInstance returns.
    /// </summary>
    public DicDataManager() { }

    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static DicDataManager GetInstance()
    {
        if (Instance == null)
        {
            Instance = new DicDataManager();
        }
        return Instance;
    }

    #region LoadAllCsv
    /// <summary>
    /// Loads three tables synchronously in one call. LoadAllCsvData calls this again as its first
    /// step, so calling it beforehand means these three maps are rebuilt.
    /// </summary>
    public void PreLoadCsvData()
    {
        // These three loads run back to back with no frame yield between them, ahead of every
        // other table.
        LoadUIManagerData();
        LoadGlobalVariables();
        LoadLanguageData();
    }

    /// <summary>
    /// Runs as a Unity coroutine. Each yield of WaitForEndOfFrame hands control back until the end
    /// of the current frame, so the loading is spread over many frames instead of one long stall.
    /// Code that reads a table must wait until the step that loads it has passed, because later
    /// dictionaries stay null until then.
    /// </summary>
    public System.Collections.IEnumerator LoadAllCsvData()
    {
        // Paired with the log after the last step, so the two messages bracket the whole load in
        // the console.
        Debug.Log("LoadAllCsvData  ---before");
        PreLoadCsvData();
        // After this first yield the preloaded tables are in place, while every other dictionary
        // is still null.
        yield return new WaitForEndOfFrame();
        #region system

        // Order matters where a lookup reads more than one table. For example, GetBuffValueBySkill
        // needs dic_Skill from LoadSkillData and dic_Hero from LoadHero, and both exist only once
        // this sequence has passed LoadHero.
        LoadItemData();
        yield return new WaitForEndOfFrame();
        LoadSoundUI();
        yield return new WaitForEndOfFrame();
        LoadSound();
        yield return new WaitForEndOfFrame();

        LoadBuffData();
        yield return new WaitForEndOfFrame();
        LoadSkillData();
        yield return new WaitForEndOfFrame();
        // LoadHeroData fills dic_hero_demo from the Demo_hero table. LoadHero, further down, fills
        // dic_Hero from the Hero table.
        LoadHeroData();
        yield return new WaitForEndOfFrame();
        LoadItemUse();
        yield return new WaitForEndOfFrame();
        LoadItemSynth();
        yield return new WaitForEndOfFrame();
        LoadItemSplit();
        yield return new WaitForEndOfFrame();
        LoadEquip();
        yield return new WaitForEndOfFrame();
        LoadEquipLevel();
        yield return new WaitForEndOfFrame();
        LoadHero();
        yield return new WaitForEndOfFrame();
        LoadInformation();
        yield return new WaitForEndOfFrame();
        LoadInlay();
        yield return new WaitForEndOfFrame();
        LoadAdvanced();
        yield return new WaitForEndOfFrame();
        LoadRiseStar();
        yield return new WaitForEndOfFrame();
        LoadUpgrade();
        yield return new WaitForEndOfFrame();
        LoadHeroLevel();
        yield return new WaitForEndOfFrame();
        // Fills dic_ItemUse. The same ItemUse table was already loaded into dic_itemUse by
        // LoadItemUse above.
        LoadItemUseData();
        yield return new WaitForEndOfFrame();
        LoadExplain();
        yield return new WaitForEndOfFrame();
        LoadEnemy();
        yield return new WaitForEndOfFrame();
        LoadEnemyLevel();
        yield return new WaitForEndOfFrame();
        LoadMapTrigger();
        yield return new WaitForEndOfFrame();
        LoadTriggerRare();
        yield return new WaitForEndOfFrame();
        LoadTriggerLevel();
        yield return new WaitForEndOfFrame();
        LoadMapEnemy();
        yield return new WaitForEndOfFrame();
        LoadMapBox();
        yield return new WaitForEndOfFrame();
        LoadCityEnemy();
        yield return new WaitForEndOfFrame();
        LoadFormation();
        yield return new WaitForEndOfFrame();
        LoadMapSkill();
        yield return new WaitForEndOfFrame();
        LoadJunXian();
        yield return new WaitForEndOfFrame();
        LoadBarracks();
        yield return new WaitForEndOfFrame();
        LoadMapID();
        yield return new WaitForEndOfFrame();
        LoadStrategy();
        yield return new WaitForEndOfFrame();
        LoadZhouID();
        yield return new WaitForEndOfFrame();
        LoadXiangKe();
        yield return new WaitForEndOfFrame();
        LoadPostion();
        yield return new WaitForEndOfFrame();
        LoadPagoda();
        yield return new WaitForEndOfFrame();
        LoadPropShop();
        yield return new WaitForEndOfFrame();
        LoadPreciousShop();
        yield return new WaitForEndOfFrame();
        LoadInPreciousShop();
        yield return new WaitForEndOfFrame();
        LoadDak();
        yield return new WaitForEndOfFrame();
        LoadTrain();
        yield return new WaitForEndOfFrame();
        LoadSmithy();
        yield return new WaitForEndOfFrame();
        LoadMakeEquip();
        yield return new WaitForEndOfFrame();
        LoadShenbing();
        yield return new WaitForEndOfFrame();
        LoadMines();
        yield return new WaitForEndOfFrame();
        LoadRandomItem();
        yield return new WaitForEndOfFrame();
        LoadBar();
        yield return new WaitForEndOfFrame();
        LoadMall();
        yield return new WaitForEndOfFrame();
        LoadRecharge();
        yield return new WaitForEndOfFrame();
        LoadThins();
        yield return new WaitForEndOfFrame();
        LoadDongEnemy();
        yield return new WaitForEndOfFrame();
        LoadBaoEnemy();
        yield return new WaitForEndOfFrame();
        LoadNpc();
        yield return new WaitForEndOfFrame();
        LoadDialog();
        yield return new WaitForEndOfFrame();
        LoadTask();
        yield return new WaitForEndOfFrame();
        LoadAchievement();
        yield return new WaitForEndOfFrame();
        LoadYinJu();
        yield return new WaitForEndOfFrame();
        LoadMapping();
        yield return new WaitForEndOfFrame();
        LoadActivity();
        yield return new WaitForEndOfFrame();
        LoadActivity1();
        yield return new WaitForEndOfFrame();
        LoadActivity2();
        yield return new WaitForEndOfFrame();
        LoadActivity3();
        yield return new WaitForEndOfFrame();
        LoadActivity4();
        yield return new WaitForEndOfFrame();
        LoadActivity5();
        yield return new WaitForEndOfFrame();
        LoadActivity6();
        yield return new WaitForEndOfFrame();
        LoadActivity7();
        yield return new WaitForEndOfFrame();
        LoadActivity8();
        yield return new WaitForEndOfFrame();
        LoadActivityReward();
        yield return new WaitForEndOfFrame();
        LoadUpStar();
        yield return new WaitForEndOfFrame();
        LoadVip();
        yield return new WaitForEndOfFrame();
        LoadDoorEnemy();
        yield return new WaitForEndOfFrame();
        LoadUpdateMap();
        yield return new WaitForEndOfFrame();
        LoadTreasureMap();
        yield return new WaitForEndOfFrame();
        LoadUpdateMap();
        yield return new WaitForEndOfFrame();
        // Applies saved player data after nearly all static tables are loaded. Only the YzEnemy,
        // YzDayItem and Rongyu tables come after this step.
        LoadSaveData();
        yield return new WaitForEndOfFrame();
        LoadYzEnemy();
        yield return new WaitForEndOfFrame();
        LoadYzDayItem();
        yield return new WaitForEndOfFrame();
        LoadRongyu();
        yield return new WaitForEndOfFrame();
        #endregion
        Debug.Log("LoadAllCsvData  ---after");
    }
    #endregion

    #region 存储
    /// <summary>
    /// Restores every saved section in one synchronous pass, so the whole restore happens inside a
    /// single coroutine step between two frame yields.
    /// </summary>
    private void LoadSaveData()
    {
        // Each line follows the same pattern: the section's Read method on GameDataConfig supplies
        // the argument to the owning manager's Set method. Adding a saved system means adding one
        // such pair here.
        ISingleton<AchievementMgr>.Instance().SetAchievementData(ISingleton<GameDataConfig>.Instance().ReadAchievementData());

        ISingleton<JunXianMgr>.Instance().SetJunXianData(ISingleton<GameDataConfig>.Instance().ReadJunXianData());

        // ArmyDataMgr is reached through its own static Instance method instead of ISingleton, but
        // it follows the same read-then-set pattern.
        ArmyDataMgr.Instance().SetArmyData(ISingleton<GameDataConfig>.Instance().ReadArmyData());

        ISingleton<ItemDataMgr>.Instance().SetBagItemData(ISingleton<GameDataConfig>.Instance().ReadBagData());

        ISingleton<GameDataMgr>.Instance().SetGameData(ISingleton<GameDataConfig>.Instance().ReadPlayerData());

        ISingleton<IllstratedDataMgr>.Instance().SetIllstratedData(ISingleton<GameDataConfig>.Instance().ReadIllustratedData());

        ISingleton<PlayerMapMgr>.Instance().SetPlayerMapData(ISingleton<GameDataConfig>.Instance().ReadPlayerMapData());

        ISingleton<BarracksMgr>.Instance().SetBarracksData(ISingleton<GameDataConfig>.Instance().ReadBarracksData());

        ISingleton<StrategyMgr>.Instance().SetStrategyData(ISingleton<GameDataConfig>.Instance().ReadStategyData());

        ISingleton<FuBenMgr>.Instance().SetFuBenData(ISingleton<GameDataConfig>.Instance().ReadFuBenData());

        ISingleton<EnemyDataMgr>.Instance().SetEnemyData(ISingleton<GameDataConfig>.Instance().ReadKillEnemyData());

        ISingleton<TreasureShopMgr>.Instance().SetTreasureShopData(ISingleton<GameDataConfig>.Instance().ReadTreasureShopData());

        ISingleton<DakMgr>.Instance().SetDakData(ISingleton<GameDataConfig>.Instance().ReadDakData());

        ISingleton<TrainMgr>.Instance().SetTrainData(ISingleton<GameDataConfig>.Instance().ReadTrainData());

        ISingleton<MinesMgr>.Instance().SetMinesData(ISingleton<GameDataConfig>.Instance().ReadMinesData());

        ISingleton<ExchangeMgr>.Instance().SetExchangeData(ISingleton<GameDataConfig>.Instance().ReadExchangeData());

        ISingleton<BarMgr>.Instance().SetBarData(ISingleton<GameDataConfig>.Instance().ReadBarData());

        ISingleton<MallMgr>.Instance().SetMallData(ISingleton<GameDataConfig>.Instance().ReadMallData());

        ISingleton<RechargeMgr>.Instance().SetRechargeData(ISingleton<GameDataConfig>.Instance().ReadRechargeData());

        ISingleton<TaskMgr>.Instance().SetTaskData(ISingleton<GameDataConfig>.Instance().ReadTaskData());

        ISingleton<ActivityMgr>.Instance().SetActivityData(ISingleton<GameDataConfig>.Instance().ReadActivityData());

        ISingleton<CopyCatMgr>.Instance().SetCopyCatData(ISingleton<GameDataConfig>.Instance().ReadCopyCatData());


        //物品图鉴数量
        ISingleton<IllstratedDataMgr>.Instance().LoadShowItemData();

        // The show-item call just above runs after both the bag data and the illustrated data have
        // been set. It runs before the JunJiChu, treasure-map and expedition data are applied.
        ISingleton<JunJiChuMgr>.Instance().SetJunJiChuData(ISingleton<GameDataConfig>.Instance().ReadJunJiChuData());

        ISingleton<TreasureMapMgr>.Instance().SetTreasureMapData(ISingleton<GameDataConfig>.Instance().ReadTreasureMapData());

        ISingleton<ExpeditionMgr>.Instance().SetExpeditionData(ISingleton<GameDataConfig>.Instance().ReadExpeditionData());
    }

    #endregion

    #region LoadEachCsvClass

    #region system

    void LoadUIManagerData()
    {
        // Every Load method assigns a newly built dictionary instead of adding to the old one, so
        // calling a Load again replaces that table's map as a whole.
        UIManagerTable uiManager = ProtoTool.Load<UIManagerTable> ("UIManager");

		// dbc.UIManager names the row class from the dbc namespace explicitly, and the rows are
		// keyed by their int ID.
		dic_UIManager = ProtoTool.BuildMap<int, dbc.UIManager>("ID", uiManager.tlist);
    }

    void LoadGlobalVariables()
    {
        // Lookups into m_GlobalVariables use the UniqueID text of a variable, not a numeric ID.
        GlobalVariablesTable gv = ProtoTool.Load<GlobalVariablesTable>("GlobalVariables");
        m_GlobalVariables = ProtoTool.BuildMap<string, GlobalVariables>("UniqueID", gv.tlist);
    }

    void LoadLanguageData()
    {
        // The Hint table is loaded once and its rows are indexed twice, once by UniqueID and once
        // by ID.
        HintTable lanuage = ProtoTool.Load<HintTable>("Hint");
        dic_LanguageText = ProtoTool.BuildMap<string, Hint>("UniqueID", lanuage.tlist);
        dic_LanguageID = ProtoTool.BuildMap<int, Hint>("ID", lanuage.tlist);

    }

    private void LoadInformation()
    {
        InformationTable tb = ProtoTool.Load<InformationTable>("Information");
        // Information rows are keyed by int ID, so callers index this map with an int.
        dic_Information = ProtoTool.BuildMap<int, Information>("ID", tb.tlist);
    }

    void LoadItemUseData()
    {
        ItemUseTable itemUse = ProtoTool.Load<ItemUseTable>("ItemUse");
        // Targets dic_ItemUse with a capital I, the field that LoadItemUse does not touch.
        dic_ItemUse = ProtoTool.BuildMap<uint, ItemUse>("ID", itemUse.tlist);
    }

    void LoadItemData()
    {
        ItemTable itemTab = ProtoTool.Load<ItemTable>("Item");
		// dic_Item is what GetItemDataByID and GetItemByName read.
		dic_Item = ProtoTool.BuildMap<uint, Item>("ID", itemTab.tlist);
    }
    /// <summary>
    /// Returns the Item row for itemID, or null when the table has no such ID. It throws if called
    /// before LoadItemData has run, because dic_Item is still null then.
    /// </summary>
    public Item GetItemDataByID(uint itemID)
    {
        if (dic_Item.ContainsKey(itemID))
        {
            return dic_Item[itemID];
        }
        return null;
    }
    void LoadBuffData()
    {
        BuffTable buffTab = ProtoTool.Load<BuffTable>("Buff");
		// dic_Buff is the map that GetBuffListBySkillID uses to resolve each buff ID.
		dic_Buff = ProtoTool.BuildMap<uint, Buff>("ID", buffTab.tlist);
    }

    /// <summary>
    /// Uses the same pattern as GetItemDataByID and returns null for an unknown buff ID.
    /// </summary>
    public Buff GetBuffDataByID(uint id)
    {
        if (dic_Buff.ContainsKey(id))
        {
            return dic_Buff[id];
        }
        return null;
    }

    void LoadSkillData()
    {
        SkillTable skillTab = ProtoTool.Load<SkillTable>("Skill");
		dic_Skill = ProtoTool.BuildMap<uint, Skill>("ID", skillTab.tlist);
    }

    /// <summary>
    /// Returns null for an unknown skill ID. GetBuffListBySkillID and GetBuffValueBySkill then
    /// throw, because they read fields of the result without a check.
    /// </summary>
    public Skill GetSkillDataByID(uint id)
    {
        if (dic_Skill.ContainsKey(id))
        {
            return dic_Skill[id];
        }
        return null;
    }

    /// <summary>
    /// Turns the skill's Bufflist text into one EBuffParam per entry. Entries are split on
    /// AppConst.GameJingHao, and the fields of each entry on AppConst.GameFenHao, read as buff ID,
    /// value and duration. A value or duration of -1 is replaced by GetBuffValueBySkill. For an
    /// entry whose fields are 101, -1 and 3, the result holds buff row 101, a value taken from the
    /// skill's Value list, and a duration of 3.
    /// </summary>
    public List<EBuffParam> GetBuffListBySkillID(uint id)
    {
        List<EBuffParam> list = new List<EBuffParam>();
        Skill skillData = this.GetSkillDataByID(id);
        // Every entry needs at least three fields that parse as numbers. Parse throws
        // FormatException on bad text, including an empty Bufflist, which splits into one empty
        // entry. An entry with fewer fields throws IndexOutOfRangeException.
        string[] entries = skillData.Bufflist.Split(AppConst.GameJingHao);
        for (int i = 0; i < entries.Length; i++)
        {
            string[] parts = entries[i].Split(AppConst.GameFenHao);
            EBuffParam param = new EBuffParam();
            // GetBuffDataByID returns null for an unknown buff ID, so param.buff can end up null
            // with no error raised here.
            param.buff = GetBuffDataByID(uint.Parse(parts[0]));
            param.buffValue = float.Parse(parts[1]);
            // The check is an exact comparison with -1f, so only text that parses to exactly -1
            // triggers the substitution.
            if (param.buffValue == -1f)
            {
                param.buffValue = GetBuffValueBySkill(id);
            }
            param.continueTime = float.Parse(parts[2]);
            // Durations use the same -1 rule and the same GetBuffValueBySkill lookup as the value.
            if (param.continueTime == -1f)
            {
                param.continueTime = GetBuffValueBySkill(id);
            }
            list.Add(param);
        }
        return list;
    }

    /// <summary>
    /// Picks one number from the skill's Value list, split on AppConst.GameFenHao, according to the
    /// skill level of the hero that owns the skill. It finds the hero ID through
    /// GetHeroIDBySkillID, then asks ItemDataMgr for that hero's stacked item info.
    /// </summary>
    public float GetBuffValueBySkill(uint id)
    {
        Skill skillData = this.GetSkillDataByID(id);
        ItemInfo heroInfo=ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(GetHeroIDBySkillID(id));
        string[] values = skillData.Value.Split(AppConst.GameFenHao);

        // Without hero info the first listed value is used, whatever the skill's level list holds.
        if (heroInfo == null)
        {
            return float.Parse(values[0]);
        }

        // skill_level counts from 1, so level 1 reads values[0] and level 3 reads values[2]. The
        // Value list therefore needs at least as many entries as the highest skill level a hero
        // can reach.
        return float.Parse(values[heroInfo.skill_level - 1]);

    }

    /// <summary>
    /// Scans dic_Hero linearly for the first hero whose Skill field equals id, and returns 0 when
    /// none matches. If several heroes share a skill, dictionary enumeration order decides which
    /// one is returned.
    /// </summary>
    public uint GetHeroIDBySkillID(uint id)
    {
        foreach (KeyValuePair<uint, Hero> pair in this.dic_Hero)
        {
            if (pair.Value.Skill == id)
            {
                return pair.Key;
            }
        }
        return 0;
    }

    /// <summary>
    /// Scans every item linearly and compares Name with ordinary string equality, which is exact
    /// and case-sensitive. It returns the first match in enumeration order, or null when no row
    /// matches.
    /// </summary>
    public Item GetItemByName(string name)
    {
        Item item = null;
        foreach (KeyValuePair<uint, Item> pair in this.dic_Item)
        {
            if (name == pair.Value.Name)
            {
                item = pair.Value;
                break;
            }
        }
        return item;
    }

    void LoadHeroData()
    {
        Demo_heroTable heroDemoTab = ProtoTool.Load<Demo_heroTable>("Demo_hero");
		// Demo_hero rows go into dic_hero_demo, which is a separate map from dic_Hero.
		dic_hero_demo = ProtoTool.BuildMap<uint, Demo_hero>("ID", heroDemoTab.tlist);
    }

    void LoadSoundUI()
    {
        SoundUITable soundTab = ProtoTool.Load<SoundUITable>("SoundUI");
		// Keyed by the UiName text of each row, which is the key that GetSoundUi looks up.
		dic_SoundUI = ProtoTool.BuildMap<string, SoundUI>("UiName", soundTab.tlist);
    }
    /// <summary>
    /// Returns null and logs an error naming the table and the key when uiName has no row.
    /// TryGetValue throws ArgumentNullException if uiName is null.
    /// </summary>
    public SoundUI GetSoundUi(string uiName)
    {
        SoundUI tempSound = null;
        if (!this.dic_SoundUI.TryGetValue(uiName, out tempSound))
        {
            PrintErrorWhenKeyNotInTable("SoundUI", uiName);
        }
        return tempSound;
    }

    /// <summary>
    /// Static, so any code can report a missing key in the same message format without an instance.
    /// </summary>
    public static void PrintErrorWhenKeyNotInTable(string tableName, string keyStr)
    {
        Debug.LogError(tableName+" 中不存在的key : " + keyStr);
    }

    void LoadSound()
    {
        SoundTable soundTab = ProtoTool.Load<SoundTable>("Sound");
        // Passes the lowercase field name id, unlike most tables here, which use ID.
        dic_Sound = ProtoTool.BuildMap<uint, Sound>("id", soundTab.tlist);
    }
    #endregion

    #region

    /// <summary>
    /// 装备道具
    /// </summary>
    public void LoadItemUse()
    {
        ItemUseTable itemUse = ProtoTool.Load<ItemUseTable>("ItemUse");
        dic_itemUse = ProtoTool.BuildMap<uint, ItemUse>("ID", itemUse.tlist);
    }

    /// <summary>
    /// 道具合成表
    /// </summary>
    public void LoadItemSynth()
    {
        ItemSynthesisTable itemSynth = ProtoTool.Load<ItemSynthesisTable>("ItemSynthesis");
        dic_itemSynth = ProtoTool.BuildMap<uint, ItemSynthesis>("ID", itemSynth.tlist);
    }

    /// <summary>
    /// 道具拆解表
    /// </summary>
    public void LoadItemSplit()
    {
        ItemSplitTable tem = ProtoTool.Load<ItemSplitTable>("ItemSplit");
        dic_itemSplit = ProtoTool.BuildMap<uint, ItemSplit>("ID", tem.tlist);
    }

    /// <summary>
    /// 装配表
    /// </summary>
    public void LoadEquip()
    {
        EquipTable tem = ProtoTool.Load<EquipTable>("Equip");
        dic_Equip = ProtoTool.BuildMap<uint, Equip>("ID", tem.tlist);
    }
    /// <summary>
    /// 装备等级
    /// </summary>
    public void LoadEquipLevel()
    {
        EquipLevelTable tem = ProtoTool.Load<EquipLevelTable>("EquipLevel");
        dic_EquipLevel = ProtoTool.BuildMap<uint, EquipLevel>("ID", tem.tlist);
    }

    /// <summary>
    /// 英雄
    /// </summary>
    public void LoadHero()
    {
        HeroTable tem = ProtoTool.Load<HeroTable>("Hero");
        // dic_Hero is the map GetHeroIDBySkillID scans, so skill value lookups depend on this load
        // having run.
        dic_Hero = ProtoTool.BuildMap<uint, Hero>("ID", tem.tlist);
    }

    /// <summary>
    /// 宝石洗练
    /// </summary>
    public void LoadInlay()
    {
        InlayTable tem = ProtoTool.Load<InlayTable>("Inlay");
        // The result is stored in the field spelled dic_Inaly.
        dic_Inaly = ProtoTool.BuildMap<uint, Inlay>("ID", tem.tlist);
    }

    /// <summary>
    ///英雄提升星级表
    /// </summary>
    public void LoadRiseStar()
    {
        RiseStarTable tem = ProtoTool.Load<RiseStarTable>("RiseStar");
        dic_RiseStar = ProtoTool.BuildMap<uint, RiseStar>("ID", tem.tlist);
    }

    /// <summary>
    ///装备精修表
    /// </summary>
    public void LoadAdvanced()
    {
        AdvancedTable tem = ProtoTool.Load<AdvancedTable>("Advanced");
        dic_Advanced = ProtoTool.BuildMap<uint, Advanced>("ID", tem.tlist);
    }

    /// <summary>
    ///装备强化
    /// </summary>
    public void LoadUpgrade()
    {
        UpgradeTable tem = ProtoTool.Load<UpgradeTable>("Upgrade");
        dic_Upgrade = ProtoTool.BuildMap<uint, Upgrade>("ID", tem.tlist);
    }

    /// <summary>
    ///英雄强化等级
    /// </summary>
    public void LoadHeroLevel()
    {
        HeroLevelTable tem = ProtoTool.Load<HeroLevelTable>("HeroLevel");
        dic_HeroLevel = ProtoTool.BuildMap<uint, HeroLevel>("ID", tem.tlist);
    }

    /// <summary>
    ///解释
    /// </summary>
    public void LoadExplain()
    {
        ExplainTable tem = ProtoTool.Load<ExplainTable>("Explain");
        dic_Explain = ProtoTool.BuildMap<uint, Explain>("ID", tem.tlist);
    }

    /// <summary>
    ///敌人（已弃用）
    /// </summary>
    public void LoadEnemy()
    {
        EnemyTable tem = ProtoTool.Load<EnemyTable>("Enemy");
        dic_Enemy = ProtoTool.BuildMap<uint, Enemy>("ID", tem.tlist);
    }

    /// <summary>
    ///敌人等级（已弃用）
    /// </summary>
    public void LoadEnemyLevel()
    {
        EnemyLevelTable tem = ProtoTool.Load<EnemyLevelTable>("EnemyLevel");
        dic_EnemyLevel = ProtoTool.BuildMap<uint, EnemyLevel>("ID", tem.tlist);
    }
    /// <summary>
    ///触发器（已弃用）
    /// </summary>
    public void LoadMapTrigger()
    {
        MapTriggerTable tem = ProtoTool.Load<MapTriggerTable>("MapTrigger");
        dic_MapTrigger = ProtoTool.BuildMap<uint, MapTrigger>("ID", tem.tlist);
    }

    /// <summary>
    ///触发器
    /// </summary>
    public void LoadTriggerRare()
    {
        TriggerRareTable tem = ProtoTool.Load<TriggerRareTable>("TriggerRare");
        // TriggerRare rows get int keys, unlike the uint-keyed trigger tables on either side of
        // it.
        dic_TriggerRare = ProtoTool.BuildMap<int, TriggerRare>("ID", tem.tlist);
    }

    /// <summary>
    ///触发器的等级
    /// </summary>
    public void LoadTriggerLevel()
    {
        TriggerLevelTable tem = ProtoTool.Load<TriggerLevelTable>("TriggerLevel");
        dic_TriggerLevel = ProtoTool.BuildMap<uint, TriggerLevel>("ID", tem.tlist);
    }


    /// <summary>
    ///地图上敌人的数据
    /// </summary>
    public void LoadMapEnemy()
    {
        MapEnemyTable tem = ProtoTool.Load<MapEnemyTable>("MapEnemy");
        dic_MapEnemy = ProtoTool.BuildMap<uint, MapEnemy>("ID", tem.tlist);
    }

    /// <summary>
    ///地图上宝箱数据
    /// </summary>
    public void LoadMapBox()
    {
        MapBoxTable tem = ProtoTool.Load<MapBoxTable>("MapBox");
        dic_MapBox = ProtoTool.BuildMap<uint, MapBox>("ID", tem.tlist);
    }

    /// <summary>
    ///城池敌人数据
    /// </summary>
    public void LoadCityEnemy()
    {
        CityEnemyTable tem = ProtoTool.Load<CityEnemyTable>("CityEnemy");
        dic_CityEnemy = ProtoTool.BuildMap<uint, CityEnemy>("ID", tem.tlist);
    }

    /// <summary>
    ///编队（已弃用）
    /// </summary>
    public void LoadFormation()
    {
        FormationTable tem = ProtoTool.Load<FormationTable>("Formation");
        dic_Formation = ProtoTool.BuildMap<uint, Formation>("ID", tem.tlist);
    }

    /// <summary>
    ///技能
    /// </summary>
    public void LoadMapSkill()
    {
        MapSkillTable tem = ProtoTool.Load<MapSkillTable>("MapSkill");
        dic_MapSkill = ProtoTool.BuildMap<uint, MapSkill>("ID", tem.tlist);
    }

    /// <summary>
    ///军衔
    /// </summary>
    public void LoadJunXian()
    {
        JunxianTable tem = ProtoTool.Load<JunxianTable>("Junxian");
        dic_JunXian = ProtoTool.BuildMap<uint, Junxian>("ID", tem.tlist);
    }


    /// <summary>
    ///兵营
    /// </summary>
    public void LoadBarracks()
    {
        BarracksTable tem = ProtoTool.Load<BarracksTable>("Barracks");
        // Barracks rows are keyed by int ID.
        dic_Barracks = ProtoTool.BuildMap<int, Barracks>("ID", tem.tlist);
    }


    /// <summary>
    ///地图
    /// </summary>
    public void LoadMapID()
    {
        MapIDTable tem = ProtoTool.Load<MapIDTable>("MapID");
        dic_MapID = ProtoTool.BuildMap<uint, MapID>("ID", tem.tlist);
    }

    /// <summary>
    ///策略府
    /// </summary>
    public void LoadStrategy()
    {
        CeluefuTable tem = ProtoTool.Load<CeluefuTable>("Celuefu");
        // Celuefu rows are stored in the field named dic_Strategy.
        dic_Strategy = ProtoTool.BuildMap<uint, Celuefu>("ID", tem.tlist);
    }

    /// <summary>
    ///州信息
    /// </summary>
    public void LoadZhouID()
    {
        ZhouIDTable tem = ProtoTool.Load<ZhouIDTable>("ZhouID");
        // ZhouID rows are keyed by int ID.
        dic_ZhouID = ProtoTool.BuildMap<int, ZhouID>("ID", tem.tlist);
    }

    /// <summary>
    ///相克
    /// </summary>
    public void LoadXiangKe()
    {
        XiangkeTable tem = ProtoTool.Load<XiangkeTable>("Xiangke");
        dic_XiangKe = ProtoTool.BuildMap<uint, Xiangke>("ID", tem.tlist);
    }

    /// <summary>
    ///位置
    /// </summary>
    public void LoadPostion()
    {
        PostionTable tem = ProtoTool.Load<PostionTable>("Postion");
        dic_Postion = ProtoTool.BuildMap<uint, Postion>("ID", tem.tlist);
    }

    /// <summary>
    ///宝塔
    /// </summary>
    public void LoadPagoda()
    {
        PagodaEnemyTable tem = ProtoTool.Load<PagodaEnemyTable>("PagodaEnemy");
        dic_Pagoda = ProtoTool.BuildMap<uint, PagodaEnemy>("ID", tem.tlist);
    }

    /// <summary>
    ///商店
    /// </summary>
    public void LoadPropShop()
    {
        PropShopTable tem = ProtoTool.Load<PropShopTable>("PropShop");
        dic_PropShop = ProtoTool.BuildMap<uint, PropShop>("ID", tem.tlist);
    }

    /// <summary>
    ///宝物商店
    /// </summary>
    public void LoadPreciousShop()
    {
        PreciousShopTable tem = ProtoTool.Load<PreciousShopTable>("PreciousShop");
        dic_PreciousShop = ProtoTool.BuildMap<uint, PreciousShop>("ID", tem.tlist);
    }

    /// <summary>
    ///宝物道具商店
    /// </summary>
    public void LoadInPreciousShop()
    {
        InPreciousShopTable tem = ProtoTool.Load<InPreciousShopTable>("InPreciousShop");
        dic_InPreciousShop = ProtoTool.BuildMap<uint, InPreciousShop>("ID", tem.tlist);
    }

    /// <summary>
    ///驿站
    /// </summary>
    public void LoadDak()
    {
        DakTable tem = ProtoTool.Load<DakTable>("Dak");
        dic_Dak = ProtoTool.BuildMap<uint, Dak>("ID", tem.tlist);
    }

    /// <summary>
    ///训练
    /// </summary>
    public void LoadTrain()
    {
        TrainTable tem = ProtoTool.Load<TrainTable>("Train");
        dic_Train = ProtoTool.BuildMap<uint, Train>("ID", tem.tlist);
    }

    /// <summary>
    ///铁匠铺
    /// </summary>
    public void LoadSmithy()
    {
        SmithyTable tem = ProtoTool.Load<SmithyTable>("Smithy");
        dic_Smithy = ProtoTool.BuildMap<uint, Smithy>("ID", tem.tlist);
    }
    
    /// <summary>
    ///建造装备
    /// </summary>
    public void LoadMakeEquip()
    {
        MakeEquipTable tem = ProtoTool.Load<MakeEquipTable>("MakeEquip");
        dic_MakeEquip = ProtoTool.BuildMap<uint, MakeEquip>("ID", tem.tlist);
    }

    /// <summary>
    ///神兵
    /// </summary>
    public void LoadShenbing()
    {
        ShenbingTable tem = ProtoTool.Load<ShenbingTable>("Shenbing");
        dic_Shenbing = ProtoTool.BuildMap<uint, Shenbing>("ID", tem.tlist);
    }

    /// <summary>
    ///矿场
    /// </summary>
    public void LoadMines()
    {
        MinesTable tem = ProtoTool.Load<MinesTable>("Mines");
        dic_Mines = ProtoTool.BuildMap<uint, Mines>("ID", tem.tlist);
    }

    /// <summary>
    ///随机道具
    /// </summary>
    public void LoadRandomItem()
    {
        RandomItemTable tem = ProtoTool.Load<RandomItemTable>("RandomItem");
        dic_RandomItem = ProtoTool.BuildMap<uint, RandomItem>("ID", tem.tlist);
    }
    
    /// <summary>
    ///酒馆
    /// </summary>
    public void LoadBar()
    {
        BarTable tem = ProtoTool.Load<BarTable>("Bar");
        dic_Bar = ProtoTool.BuildMap<uint, Bar>("ID", tem.tlist);
    }

    /// <summary>
    ///商城
    /// </summary>
    public void LoadMall()
    {
        MallTable tem = ProtoTool.Load<MallTable>("Mall");
        dic_Mall = ProtoTool.BuildMap<uint, Mall>("ID", tem.tlist);
    }
    
    /// <summary>
    ///充值
    /// </summary>
    public void LoadRecharge()
    {
        RechargeTable tem = ProtoTool.Load<RechargeTable>("Recharge");
        dic_Recharge = ProtoTool.BuildMap<uint, Recharge>("ID", tem.tlist);
    }

    /// <summary>
    ///素材道具
    /// </summary>
    public void LoadThins()
    {
        ThingTable tem = ProtoTool.Load<ThingTable>("Thing");
        // The method name LoadThins loads the Thing table into dic_Things.
        dic_Things = ProtoTool.BuildMap<uint, Thing>("ID", tem.tlist);

    }

    /// <summary>
    ///山洞敌人
    /// </summary>
    public void LoadDongEnemy()
    {
        DongEnemyTable tem = ProtoTool.Load<DongEnemyTable>("DongEnemy");
        dic_DongEnemy = ProtoTool.BuildMap<uint, DongEnemy>("ID", tem.tlist);

    }

    /// <summary>
    ///保卫战敌人
    /// </summary>
    public void LoadBaoEnemy()
    {
        BaoEnemyTable tem = ProtoTool.Load<BaoEnemyTable>("BaoEnemy");
        dic_BaoEnemy = ProtoTool.BuildMap<uint, BaoEnemy>("ID", tem.tlist);

    }

    /// <summary>
    ///Npc
    /// </summary>
    public void LoadNpc()
    {
        NpcTable tem = ProtoTool.Load<NpcTable>("Npc");
        dic_Npc = ProtoTool.BuildMap<uint, Npc>("ID", tem.tlist);

    }

    /// <summary>
    ///对话
    /// </summary>
    public void LoadDialog()
    {
        SayTable tem = ProtoTool.Load<SayTable>("Say");
        // Say table rows are stored in dic_Dialog.
        dic_Dialog = ProtoTool.BuildMap<uint, Say>("ID", tem.tlist);

    }

    /// <summary>
    ///任务
    /// </summary>
    public void LoadTask()
    {
        TaskTable tem = ProtoTool.Load<TaskTable>("Task");
        dic_Task = ProtoTool.BuildMap<uint, Task>("ID", tem.tlist);

    }

    /// <summary>
    ///成就
    /// </summary>
    public void LoadAchievement()
    {
        ChengjiuTable tem = ProtoTool.Load<ChengjiuTable>("Chengjiu");
        // Chengjiu table rows are stored in dic_Achievement.
        dic_Achievement = ProtoTool.BuildMap<uint, Chengjiu>("ID", tem.tlist);
    }

    /// <summary>
    ///隐居
    /// </summary>
    public void LoadYinJu()
    {
        YinjuTable tem = ProtoTool.Load<YinjuTable>("Yinju");
        dic_Yinju = ProtoTool.BuildMap<uint, Yinju>("ID", tem.tlist);

    }

    /// <summary>
    ///活动
    /// </summary>
    public void LoadActivity()
    {
        ActivityTable tem = ProtoTool.Load<ActivityTable>("Activity");
        dic_Activity = ProtoTool.BuildMap<uint, Activity>("ID", tem.tlist);

    }
    /// <summary>
    ///签到
    /// </summary>
    public void LoadActivity1()
    {
        Activity1Table tem = ProtoTool.Load<Activity1Table>("Activity1");
        // Activity1 through Activity8 each have their own row class and dictionary. Each field
        // name here shows which numbered table it holds.
        dic_Activity_Qiandao = ProtoTool.BuildMap<uint, Activity1>("ID", tem.tlist);

    }

    /// <summary>
    ///在线
    /// </summary>
    public void LoadActivity2()
    {
        Activity2Table tem = ProtoTool.Load<Activity2Table>("Activity2");
        dic_Activity_Online = ProtoTool.BuildMap<uint, Activity2>("ID", tem.tlist);

    }

    /// <summary>
    ///军衔
    /// </summary>
    public void LoadActivity3()
    {
        Activity3Table tem = ProtoTool.Load<Activity3Table>("Activity3");
        dic_Activity_JunXian = ProtoTool.BuildMap<uint, Activity3>("ID", tem.tlist);

    }

    /// <summary>
    ///活动登录
    /// </summary>
    public void LoadActivity4()
    {
        Activity4Table tem = ProtoTool.Load<Activity4Table>("Activity4");
        dic_Activity_Login = ProtoTool.BuildMap<uint, Activity4>("ID", tem.tlist);

    }

    /// <summary>
    ///首冲
    /// </summary>
    public void LoadActivity5()
    {
        Activity5Table tem = ProtoTool.Load<Activity5Table>("Activity5");
        dic_Activity_Recharge = ProtoTool.BuildMap<uint, Activity5>("ID", tem.tlist);

    }

    /// <summary>
    ///累计充值
    /// </summary>
    public void LoadActivity6()
    {
        Activity6Table tem = ProtoTool.Load<Activity6Table>("Activity6");
        dic_Activity_RechargeTotal = ProtoTool.BuildMap<uint, Activity6>("ID", tem.tlist);

    }

    /// <summary>
    ///累计消费
    /// </summary>
    public void LoadActivity7()
    {
        Activity7Table tem = ProtoTool.Load<Activity7Table>("Activity7");
        dic_Activity_CostTotal = ProtoTool.BuildMap<uint, Activity7>("ID", tem.tlist);

    }

    /// <summary>
    ///兑换码
    /// </summary>
    public void LoadActivity8()
    {
        Activity8Table tem = ProtoTool.Load<Activity8Table>("Activity8");
        dic_Activity_Code = ProtoTool.BuildMap<uint, Activity8>("ID", tem.tlist);

    }

    /// <summary>
    ///活动奖励
    /// </summary>
    public void LoadActivityReward()
    {
        ActivityRewardTable tem = ProtoTool.Load<ActivityRewardTable>("ActivityReward");
        dic_Activity_Reward = ProtoTool.BuildMap<uint, ActivityReward>("ID", tem.tlist);

    }

    /// <summary>
    ///英雄星级
    /// </summary>
    public void LoadUpStar()
    {
        UpStarTable tem = ProtoTool.Load<UpStarTable>("UpStar");
        // UpStar rows get int keys, unlike the uint-keyed RiseStar table.
        dic_UpStar = ProtoTool.BuildMap<int, UpStar>("ID", tem.tlist);
    }

    /// <summary>
    ///vip
    /// </summary>
    public void LoadVip()
    {
        vipTable tem = ProtoTool.Load<vipTable>("vip");
        // The table name and its row class are both lowercase vip, while the field is dic_Vip.
        dic_Vip = ProtoTool.BuildMap<uint, vip>("ID", tem.tlist);
    }

    /// <summary>
    ///门敌人
    /// </summary>
    public void LoadDoorEnemy()
    {
        DoorEnemyTable tem = ProtoTool.Load<DoorEnemyTable>("DoorEnemy");
        dic_DoorEnemy = ProtoTool.BuildMap<uint, DoorEnemy>("ID", tem.tlist);
    }

    /// <summary>
    ///更新的地图
    /// </summary>
    public void LoadUpdateMap()
    {
        UpdateMapTable tem = ProtoTool.Load<UpdateMapTable>("UpdateMap");
        // Assigns a newly built map, so a repeated call leaves dic_UpdateMap holding only the
        // latest load.
        dic_UpdateMap = ProtoTool.BuildMap<uint, UpdateMap>("ID", tem.tlist);
    }

    /// <summary>
    ///地图任务
    /// </summary>
    public void LoadMapping()
    {
        MappingTable tem = ProtoTool.Load<MappingTable>("Mapping");
        dic_Mapping = ProtoTool.BuildMap<uint, Mapping>("ID", tem.tlist);

    }

    /// <summary>
    ///藏宝图数据
    /// </summary>
    public void LoadTreasureMap()
    {
        // Fills dic_TreasureMap from the TreasureMap table.
        TreasureMapTable tem = ProtoTool.Load<TreasureMapTable>("TreasureMap");
        dic_TreasureMap = ProtoTool.BuildMap<uint, TreasureMap>("ID", tem.tlist);
    }

    /// <summary>
    ///义战敌人数据
    /// </summary>
    public void LoadYzEnemy()
    {
        YzEnemyTable tem = ProtoTool.Load<YzEnemyTable>("YzEnemy");
        // The YzEnemy, YzDayItem and Rongyu tables load after LoadSaveData, so they are still null
        // while saved data is being applied.
        dic_YzEnemy = ProtoTool.BuildMap<uint, YzEnemy>("ID", tem.tlist);
    }

    /// <summary>
    ///义战每日数据
    /// </summary>
    public void LoadYzDayItem()
    {
        YzDayItemTable tem = ProtoTool.Load<YzDayItemTable>("YzDayItem");
        dic_YzDayItem = ProtoTool.BuildMap<uint, YzDayItem>("ID", tem.tlist);
    }

    public void LoadRongyu()
    {
        RongyuTable tem = ProtoTool.Load<RongyuTable>("Rongyu");
        // Rongyu is the last table in the LoadAllCsvData sequence.
        dic_Rongyu = ProtoTool.BuildMap<uint, Rongyu>("ID", tem.tlist);
    }

    /// <summary>
    /// Returns the atlas name stored for key, or an empty string when the key is absent or the map
    /// could not be loaded. While the map is empty, each call loads the Atlas text asset through
    /// ResourceManager and deserializes it from JSON into a string-to-string dictionary.
    /// </summary>
    public string GetAtlasName(string key)
    {
        // Reached only after a deserialization has produced null. From then on, every call returns
        // an empty string without trying to load again.
        if (this.atlasDict == null)
            return string.Empty;
        // An empty map triggers a load, so a failed load, or a JSON object with no entries, is
        // tried again on the next call.
        if (this.atlasDict.Count == 0)
        {
            TextAsset textAsset = ResourceManager.GetInstance().LoadText("assetbundle/data/Atlas", "Atlas");
            // Any exception is logged and leaves atlasDict as it was, including the
            // NullReferenceException thrown when the text asset is missing and its text is read.
            try
            {
                JsonFx.Json.JsonReader jsonReader = new JsonFx.Json.JsonReader(textAsset.text);
                atlasDict = jsonReader.Deserialize<Dictionary<string, string>>();
            }
            catch (System.Exception ex)
            {
                Debug.LogError("Load Atals error:" + ex.Message);
            }
        }
        // The null check covers the case where Deserialize returned null. ContainsKey still throws
        // if key itself is null.
        if (this.atlasDict != null && this.atlasDict.ContainsKey(key))
            return this.atlasDict[key];
        else
            return string.Empty;
    }

    #endregion

    #endregion
}
