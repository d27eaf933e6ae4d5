/*
 * Persists game managers as JSON, one file per save name in Unity's persistent data folder. Every
 * Read method goes through Read<T> and every Write method through Write. Both build the path with
 * SavePath, so a manager reloads only if its Read and Write pass the identical name. Reads return
 * a new object and do not touch the live singleton; setters such as GameDataMgr.SetGameData swap
 * it in. Map saves add a "Map_" prefix so each named map keeps a separate file.
 */
using System.IO;
using JsonFx.Json;
using UnityEngine;

/// <summary>
/// The saves: each manager is written as JSON to its own file under
/// Application.persistentDataPath. A missing file reads as a new instance, so an empty save
/// folder starts a new game.
/// </summary>
public class GameDataConfig : ISingleton<GameDataConfig>
{
    /// <summary>
    /// Joins the folder with the name plus ".json", so "BagData" becomes BagData.json inside
    /// persistentDataPath.
    /// </summary>
    private static string SavePath(string name)
    {
        return Path.Combine(Application.persistentDataPath, name + ".json");
    }

    /// <summary>
    /// The new() constraint lets an absent file yield a default-constructed T. For example,
    /// ArmyDataMgr's constructor then builds its six ArmyProp entries for a fresh game.
    /// </summary>
    private static T Read<T>(string name) where T : new()
    {
        string path = SavePath(name);
        if (!File.Exists(path))
        {
            return new T();
        }
        // JsonFx fills a new T from the file's text. A parse error is not caught here, so it
        // reaches the caller.
        return new JsonReader(File.ReadAllText(path)).Deserialize<T>();
    }

    private static void Write(string name, object data)
    {
        // Creates the folder first so the first save on a new install can write its file.
        // CreateDirectory does nothing when the folder already exists.
        Directory.CreateDirectory(Application.persistentDataPath);
        // WriteAllText replaces the file's earlier contents with the object's current state.
        File.WriteAllText(SavePath(name), JsonWriter.Serialize(data));
    }

    public AchievementMgr ReadAchievementData()
    {
        return Read<AchievementMgr>("AchievementData");
    }

    public ActivityMgr ReadActivityData()
    {
        return Read<ActivityMgr>("ActivityData");
    }

    public ArmyDataMgr ReadArmyData()
    {
        return Read<ArmyDataMgr>("ArmyData");
    }

    /// <summary>
    /// The bag's manager is ItemDataMgr, but its file is named BagData.
    /// </summary>
    public ItemDataMgr ReadBagData()
    {
        return Read<ItemDataMgr>("BagData");
    }

    public BarMgr ReadBarData()
    {
        return Read<BarMgr>("BarData");
    }

    public BarracksMgr ReadBarracksData()
    {
        return Read<BarracksMgr>("BarracksData");
    }

    public CopyCatMgr ReadCopyCatData()
    {
        return Read<CopyCatMgr>("CopyCatData");
    }

    public DakMgr ReadDakData()
    {
        return Read<DakMgr>("DakData");
    }

    public ExchangeMgr ReadExchangeData()
    {
        return Read<ExchangeMgr>("ExchangeData");
    }

    public ExpeditionMgr ReadExpeditionData()
    {
        return Read<ExpeditionMgr>("ExpeditionData");
    }

    public FuBenMgr ReadFuBenData()
    {
        return Read<FuBenMgr>("FuBenData");
    }

    public IllstratedDataMgr ReadIllustratedData()
    {
        return Read<IllstratedDataMgr>("IllustratedData");
    }

    public JunJiChuMgr ReadJunJiChuData()
    {
        return Read<JunJiChuMgr>("JunJiChuData");
    }

    public JunXianMgr ReadJunXianData()
    {
        return Read<JunXianMgr>("JunXianData");
    }

    public EnemyDataMgr ReadKillEnemyData()
    {
        return Read<EnemyDataMgr>("KillEnemyData");
    }

    public MallMgr ReadMallData()
    {
        return Read<MallMgr>("MallData");
    }

    public MinesMgr ReadMinesData()
    {
        return Read<MinesMgr>("MinesData");
    }

    /// <summary>
    /// GameDataMgr.SaveGameData writes this file back through WritePlayerData after each purse,
    /// strategy or guide change.
    /// </summary>
    public GameDataMgr ReadPlayerData()
    {
        return Read<GameDataMgr>("PlayerData");
    }

    public PlayerMapMgr ReadPlayerMapData()
    {
        return Read<PlayerMapMgr>("PlayerMapData");
    }

    public RechargeMgr ReadRechargeData()
    {
        return Read<RechargeMgr>("RechargeData");
    }

    /// <summary>
    /// The file name is spelled StategyData, and any writer must use that same spelling to reach
    /// this file.
    /// </summary>
    public StrategyMgr ReadStategyData()
    {
        return Read<StrategyMgr>("StategyData");
    }

    public TaskMgr ReadTaskData()
    {
        return Read<TaskMgr>("TaskData");
    }

    public TrainMgr ReadTrainData()
    {
        return Read<TrainMgr>("TrainData");
    }

    public TreasureMapMgr ReadTreasureMapData()
    {
        return Read<TreasureMapMgr>("TreasureMapData");
    }

    public TreasureShopMgr ReadTreasureShopData()
    {
        return Read<TreasureShopMgr>("TreasureShopData");
    }

    public void WriteAchievementData(AchievementMgr data)
    {
        Write("AchievementData", data);
    }

    public void WriteActivityData(ActivityMgr data)
    {
        Write("ActivityData", data);
    }

    public void WriteBagData(ItemDataMgr data)
    {
        Write("BagData", data);
    }

    public void WriteBarData(BarMgr data)
    {
        Write("BarData", data);
    }

    public void WriteCopyCatData(CopyCatMgr data)
    {
        Write("CopyCatData", data);
    }

    public void WriteDakData(DakMgr data)
    {
        Write("DakData", data);
    }

    public void WriteExpeditionData(ExpeditionMgr data)
    {
        Write("ExpeditionData", data);
    }

    public void WriteFuBenData(FuBenMgr data)
    {
        Write("FuBenData", data);
    }

    public void WriteIllustratedData(IllstratedDataMgr data)
    {
        Write("IllustratedData", data);
    }

    public void WriteJunXianData(JunXianMgr data)
    {
        Write("JunXianData", data);
    }

    public void WriteMallData(MallMgr data)
    {
        Write("MallData", data);
    }

    public void WriteMinesData(MinesMgr data)
    {
        Write("MinesData", data);
    }

    public void WritePlayerMapData(PlayerMapMgr data)
    {
        Write("PlayerMapData", data);
    }

    /// <summary>
    /// Each map name gets its own file; for example, name "1" reads Map_1.json. WriteMapData must
    /// be given the same name.
    /// </summary>
    public MapDataMgr ReadMapData(string name)
    {
        return Read<MapDataMgr>("Map_" + name);
    }

    public void WriteMapData(MapDataMgr data, string name)
    {
        Write("Map_" + name, data);
    }

    public void WritePlayerData(GameDataMgr data)
    {
        Write("PlayerData", data);
    }
}
