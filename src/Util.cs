using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoCmd;

public static class Util
{
    /// <summary>
    /// Puts child under target at the target's origin, unscaled.
    /// </summary>
    public static void AddChildToTarget(Transform target, Transform child)
    {
        child.SetParent(target, false);
        child.localPosition = Vector3.zero;
        child.localScale = Vector3.one;
    }

    /// <summary>
    /// A copy of prefab put under target (AddChildToTarget), with the prefab's name and active state.
    /// </summary>
    public static GameObject AddCloneToTarget(GameObject prefab, GameObject target)
    {
        GameObject clone = UnityEngine.Object.Instantiate(prefab);
        clone.name = prefab.name;
        AddChildToTarget(target.transform, clone.transform);
        return clone;
    }

    /// <summary>A new object named after the manager, carrying it.</summary>
    public static T AddManager<T>() where T : Component
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    /// <summary>num rounded up to a whole multiple of div, e.g. a full grid row of div cells.</summary>
    public static int Ceiling(int num, int div)
    {
        return (num + div - 1) / div * div;
    }

    /// <summary>Network messages are logged in debug builds.</summary>
    public static bool CheckCanLogContent(CmdNumber cmd)
    {
        return Debug.isDebugBuild;
    }

    /// <summary>Destroys every child of parent (at the end of the frame).</summary>
    public static void ClearChild(Transform parent)
    {
        foreach (Transform child in parent)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }

    /// <summary>Gives the items, each written "id;num", num times multiple, as the overload below does.</summary>
    public static void GetAndShowAward(string[] items, int multiple)
    {
        string[] ids = new string[items.Length];
        string[] nums = new string[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            string[] item = items[i].Split(AppConst.GameFenHao);
            ids[i] = item[0];
            nums[i] = item[1];
        }
        GetAndShowAward(ids, nums, multiple);
    }

    /// <summary>Gives each ids[i] nums[i] times multiple, then shows them all in the got-items tips.</summary>
    public static void GetAndShowAward(string[] ids, string[] nums, int multiple)
    {
        List<DropItem> list = new List<DropItem>();
        for (int i = 0; i < ids.Length; i++)
        {
            DropItem drop = new DropItem();
            drop.id = uint.Parse(ids[i]);
            drop.num = int.Parse(nums[i]) * multiple;
            ISingleton<ItemDataMgr>.Instance().GMGetItem(drop.id, drop.num, false);
            list.Add(drop);
        }
        TipsManager.GetInstance().LoadGetItemTips(list);
    }

    /// <summary>The army's name; Army_Leader is the strategist who leads all five.</summary>
    public static string GetArmyNameByType(ArmyType type)
    {
        switch (type)
        {
            case ArmyType.Army_Former:
                return "前军";
            case ArmyType.Army_Left:
                return "左军";
            case ArmyType.Army_Middle:
                return "中军";
            case ArmyType.Army_Right:
                return "右军";
            case ArmyType.Army_After:
                return "后军";
        }
        return "军师";
    }

    public static string GetAttrNameByID(uint id)
    {
        // The attribute ids come in families (11xx names, 21xx hero and equipment values) that
        // share their last two digits: 1 hp, 2 attack, 3 mp, 4 speed.
        switch (id % 100)
        {
            case 1:
                return "生命";
            case 2:
                return "攻击";
            case 3:
                return "法力";
            case 4:
                return "速度";
        }
        return "属性" + id;
    }

    public static uint GetCurFubenID(MapBulidType type)
    {
        // The area of the player's county that holds the building of that kind (its map level).
        PlayerMapMgr map = ISingleton<PlayerMapMgr>.Instance();
        return (uint)(map.MapState * 100 + map.MapCounty * 10 + GetLevelByBulidType(type));
    }

    /// <summary>The map level a building kind leads to; a kind of no level of its own keeps the current one.</summary>
    private static int GetLevelByBulidType(MapBulidType type)
    {
        switch (type)
        {
            case MapBulidType.ChengChi:
                return 2;
            case MapBulidType.CunZhuang:
                return 3;
            case MapBulidType.DongXue:
                return 4;
            case MapBulidType.BaoLei:
                return 5;
            case MapBulidType.YingXiongTa:
                return 6;
        }
        return ISingleton<PlayerMapMgr>.Instance().MapLevel;
    }

    /// <summary>1 to 10 in Chinese numerals (一 … 十), as in "三阶" or "九品"; other numbers in digits.</summary>
    public static string GetDec(int num)
    {
        return num >= 1 && num <= 10 ? "一二三四五六七八九十".Substring(num - 1, 1) : num.ToString();
    }

    /// <summary>The name of an equipment part (weapon, armour, treasure, mount) from the hint table.</summary>
    public static string GetEuqipTypeNameBySubType(EquipType type)
    {
        return LanguageMgr.Instance.GetText("TUJIAN_EquipType" + (int)type);
    }

    /// <summary>
    /// What a stone adds to one attribute: its Inlay row lists "attr;value" pairs split by
    /// GameJingHao. 0 for an attribute it does not list, or for no stone (id 0).
    /// </summary>
    public static int GetInlayValuebyAttrID(uint stoneId, uint attrId)
    {
        dbc.Inlay inlay;
        if (DicDataManager.GetInstance().dic_Inaly.TryGetValue(stoneId, out inlay))
        {
            foreach (string pair in inlay.AttrValue.Split(AppConst.GameJingHao))
            {
                string[] value = pair.Split(AppConst.GameFenHao);
                if (uint.Parse(value[0]) == attrId)
                {
                    return int.Parse(value[1]);
                }
            }
        }
        return 0;
    }

    /// <summary>What all the stones of an item add to one attribute.</summary>
    public static int GetInlayValuebyAttrID(uint[] stones, uint attrId)
    {
        int value = 0;
        foreach (uint id in stones)
        {
            value += GetInlayValuebyAttrID(id, attrId);
        }
        return value;
    }

    public static int GetMapBodyByID(uint id)
    {
        return DicDataManager.GetInstance().dic_MapID[id].Body;
    }

    public static string GetMapNameByID(uint id)
    {
        return DicDataManager.GetInstance().dic_MapID[id].Name;
    }

    /// <summary>The id of the player's current map: state*100 + county*10 + level.</summary>
    public static uint GetNewIdByStateCountyLevel()
    {
        PlayerMapMgr map = ISingleton<PlayerMapMgr>.Instance();
        return (uint)(map.MapState * 100 + map.MapCounty * 10 + map.MapLevel);
    }

    /// <summary>The sprite of a profession, e.g. "icon_profe_1".</summary>
    public static string GetProfeIconNameByType(ProfeType type)
    {
        return "icon_profe_" + (int)type;
    }

    /// <summary>
    /// The profession's name by its number in the hero, equipment and enemy tables: the three troops
    /// of information 107 and the strategists.
    /// </summary>
    public static string GetProfeNameByType(ProfeType type)
    {
        switch ((int)type)
        {
            case 1:
                return "步兵";
            case 2:
                return "弓兵";
            case 3:
                return "骑兵";
            case 4:
                return "谋士";
        }
        return "";
    }

    public static string GetQualityColor(int quality)
    {
        switch (quality)
        {
            case 2:
                return "4ed77e";
            case 3:
                return "3a9cf0";
            case 4:
                return "c45cf0";
            case 5:
                return "f0a03a";
            case 6:
                return "f03a3a";
        }
        return "ffffff";
    }

    /// <summary>The sprite name of the frame of that quality (1 white .. 6 red).</summary>
    public static string GetQualityFrame(int quality)
    {
        return "pinzhikuang" + quality;
    }

    public static string GetQualityName(Quality quality)
    {
        switch (quality)
        {
            case Quality.Quality_Green:
                return "绿色";
            case Quality.Quality_Blue:
                return "蓝色";
            case Quality.Quality_Purple:
                return "紫色";
            case Quality.Quality_Orange:
                return "橙色";
            case Quality.Quality_Red:
                return "红色";
        }
        return "白色";
    }

    /// <summary>
    /// Draws one value of "value;weight" entries split by GameJingHao, e.g. "2;60#3;30#4;10" gives 2
    /// six times in ten.
    /// </summary>
    public static int GetRandomValue(string weights)
    {
        string[] entries = weights.Split(AppConst.GameJingHao);
        int total = 0;
        foreach (string e in entries)
        {
            total += int.Parse(e.Split(AppConst.GameFenHao)[1]);
        }
        int roll = UnityEngine.Random.Range(0, total);
        foreach (string e in entries)
        {
            string[] pair = e.Split(AppConst.GameFenHao);
            roll -= int.Parse(pair[1]);
            if (roll < 0)
            {
                return int.Parse(pair[0]);
            }
        }
        return 0;
    }

    /// <summary>
    /// Draws an index of weights split by GameFenHao, e.g. "80;15;5" gives 0 eight times in ten.
    /// </summary>
    public static int GetRandomIndex(string weights)
    {
        string[] entries = weights.Split(AppConst.GameFenHao);
        int total = 0;
        foreach (string e in entries)
        {
            total += int.Parse(e);
        }
        int roll = UnityEngine.Random.Range(0, total);
        for (int index = 0; index < entries.Length; index++)
        {
            roll -= int.Parse(entries[index]);
            if (roll < 0)
            {
                return index;
            }
        }
        return 0;
    }

    /// <summary>
    /// What rising stars add to an equipment attribute. Equipment never rises a star (ItemInfo.AddStar
    /// does nothing), so this is 0.
    /// </summary>
    public static int GetRiseStarValueByID(uint attrId)
    {
        return 0;
    }

    /// <summary>The mp a skill costs (Skill table).</summary>
    public static int GetSkillCost(uint skillId)
    {
        return DicDataManager.GetInstance().dic_Skill[skillId].Cost;
    }

    /// <summary>The experience the hero's skill needs to rise from level to the next.</summary>
    public static uint GetSkillExpByIDlevel(uint heroId, uint level)
    {
        return GetSkillExpBySkill(DicDataManager.GetInstance().dic_Hero[heroId].Skill, level);
    }

    /// <summary>
    /// The experience a skill needs to rise from level (1 up) to the next: entry level - 1 of the
    /// skill's Exp list, e.g. "3;5;8" gives 5 at level 2.
    /// </summary>
    public static uint GetSkillExpBySkill(uint skillId, uint level)
    {
        return uint.Parse(DicDataManager.GetInstance().dic_Skill[skillId].Exp.Split(AppConst.GameFenHao)[level - 1]);
    }

    /// <summary>The sprite of an inlaid stone of that quality, e.g. "icon_stone3".</summary>
    public static string GetStoneSpriteName(int quality)
    {
        return "icon_stone" + quality;
    }

    /// <summary>The name of an item type, as the tips show it.</summary>
    public static string GetTypeNameByType(ItemType type)
    {
        switch (type)
        {
            case ItemType.Prop:
                return "道具";
            case ItemType.Material:
                return "材料";
            case ItemType.Equip:
                return "装备";
            case ItemType.Role:
                return "武将";
            case ItemType.Enemy:
                return "敌军";
        }
        return string.Empty;
    }

    public static bool IsBaoLei(int level)
    {
        return level == 5;
    }

    public static bool IsCanResetFuBen(int level)
    {
        // The dungeons (cave, fortress, hero tower) are the levels that reset.
        return IsDongXue(level) || IsBaoLei(level) || IsWuJinZhiTa(level);
    }

    public static bool IsChengChi(int level)
    {
        return level == 2;
    }

    public static bool IsCunZhunag(int level)
    {
        return level == 3;
    }

    public static bool IsDongXue(int level)
    {
        return level == 4;
    }

    public static bool IsMainLevel(int level)
    {
        return level == 1;
    }

    public static bool IsNetwork()
    {
        return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
    }

    public static bool IsWuJinZhiTa(int level)
    {
        return level == 6;
    }

    public static void LogBrarano(string msg)
    {
        Debug.Log(msg);
    }

    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }

    public static void LogNetContent(string content, bool isSend)
    {
        Debug.Log((isSend ? "[net send] " : "[net recv] ") + content);
    }

    public static void LogYang(string msg)
    {
        Debug.Log(msg);
    }

    /// <summary>
    /// Up to count different entries of list in random order (all of them when it holds fewer).
    /// </summary>
    public static List<uint> RandomDiffList(List<uint> list, int count)
    {
        List<uint> rest = new List<uint>(list);
        List<uint> result = new List<uint>();
        while (result.Count < count && rest.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, rest.Count);
            result.Add(rest[index]);
            rest.RemoveAt(index);
        }
        return result;
    }

    public static string SetTextColor(string text, Quality quality)
    {
        return SetTextColor(text, GetQualityColor((int)quality));
    }

    public static string SetTextColor(string text, string color)
    {
        return "<color=#" + color + ">" + text + "</color>";
    }

    /// <summary>An amount as shown: from 10000 up in 万 with one decimal, e.g. 12300 shows "1.2万".</summary>
    public static string ShowMoney(int num)
    {
        if (num < 10000)
        {
            return num.ToString();
        }
        return (num / 10000f).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + "万";
    }

    /// <summary>
    /// The object's component of type T, added when it has none.
    /// </summary>
    public static T TryAddComponent<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        return component != null ? component : go.AddComponent<T>();
    }
}
