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

    public static GameObject AddCloneToTarget(GameObject prefab, GameObject target)
    {
        throw new NotImplementedException("area D");
    }

    /// <summary>A new object named after the manager, carrying it.</summary>
    public static T AddManager<T>() where T : Component
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    public static int Ceiling(int num, int div)
    {
        throw new NotImplementedException("area G");
    }

    /// <summary>Network messages are logged in debug builds.</summary>
    public static bool CheckCanLogContent(CmdNumber cmd)
    {
        return Debug.isDebugBuild;
    }

    public static void ClearChild(Transform parent)
    {
        throw new NotImplementedException("area D");
    }

    public static ItemAttr FindStageAttrList(uint id, uint attrId)
    {
        throw new NotImplementedException("area D");
    }

    public static void GetAndShowAward(string[] items, int multiple)
    {
        throw new NotImplementedException("area J");
    }

    public static void GetAndShowAward2(string[] ids, string[] nums, int multiple)
    {
        throw new NotImplementedException("area J");
    }

    public static string GetArmyNameByType(ArmyType type)
    {
        throw new NotImplementedException("area E");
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
        throw new NotImplementedException("area I");
    }

    public static string GetDec(int num)
    {
        throw new NotImplementedException("area D");
    }

    public static string GetEuqipTypeNameBySubType(EquipType type)
    {
        throw new NotImplementedException("area D");
    }

    public static int GetInlayValuebyAttrID(uint stoneId, uint attrId)
    {
        throw new NotImplementedException("area D");
    }

    public static int GetInlayValuebyAttrID(uint[] stones, uint attrId)
    {
        throw new NotImplementedException("area D");
    }

    public static int GetMapBodyByID(uint id)
    {
        throw new NotImplementedException("area E");
    }

    public static string GetMapNameByID(uint id)
    {
        throw new NotImplementedException("area I");
    }

    public static uint GetNewIdByStateCountyLevel()
    {
        throw new NotImplementedException("area G");
    }

    public static string GetProfeIconNameByType(ProfeType type)
    {
        throw new NotImplementedException("area D");
    }

    public static string GetProfeNameByType(ProfeType type)
    {
        throw new NotImplementedException("area E");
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

    public static string GetQualityFrame(int quality)
    {
        throw new NotImplementedException("area J");
    }

    public static string GetQualityName(Quality quality)
    {
        throw new NotImplementedException("area G");
    }

    public static int GetRandomValue(string weights)
    {
        throw new NotImplementedException("area G");
    }

    public static int GetRandomValue1(string weights)
    {
        throw new NotImplementedException("area F");
    }

    public static ItemAttr GetRiseStarAttr(uint id, uint attrId, uint star)
    {
        throw new NotImplementedException("area D");
    }

    public static int GetRiseStarValueByID(uint attrId)
    {
        throw new NotImplementedException("area D");
    }

    public static int GetSkillCost(uint skillId)
    {
        throw new NotImplementedException("area D");
    }

    public static uint GetSkillExpByIDlevel(uint heroId, uint level)
    {
        throw new NotImplementedException("area D");
    }

    public static uint GetSkillExpBySkill(uint skillId, uint level)
    {
        throw new NotImplementedException("area D");
    }

    public static string GetStoneSpriteName(int quality)
    {
        throw new NotImplementedException("area D");
    }

    public static string GetTypeNameByType(ItemType type)
    {
        throw new NotImplementedException("area D");
    }

    public static bool IsBaoLei(int level)
    {
        throw new NotImplementedException("area I");
    }

    public static bool IsCanResetFuBen(int level)
    {
        throw new NotImplementedException("area I");
    }

    public static bool IsChengChi(int level)
    {
        throw new NotImplementedException("area I");
    }

    public static bool IsCunZhunag(int level)
    {
        throw new NotImplementedException("area I");
    }

    public static bool IsDongXue(int level)
    {
        throw new NotImplementedException("area I");
    }

    public static bool IsMainLevel(int level)
    {
        throw new NotImplementedException("area I");
    }

    public static bool IsNetwork()
    {
        return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
    }

    public static bool IsWuJinZhiTa(int level)
    {
        throw new NotImplementedException("area I");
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

    public static List<uint> RandomDiffList(List<uint> list, int count)
    {
        throw new NotImplementedException("area F");
    }

    public static string SetTextColor(string text, Quality quality)
    {
        return SetTextColor(text, GetQualityColor((int)quality));
    }

    public static string SetTextColor(string text, string color)
    {
        return "<color=#" + color + ">" + text + "</color>";
    }

    public static string ShowMoney(int num)
    {
        throw new NotImplementedException("area D");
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
