using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the tips panels: each is loaded from Resources/UI/Tips/&lt;name&gt; on top of the windows.
/// </summary>
public class TipsManager
{
    private static TipsManager instance;

    public static TipsManager GetInstance()
    {
        if (instance == null)
        {
            instance = new TipsManager();
        }
        return instance;
    }

    private GameObject LoadTips(string name)
    {
        GameObject tips = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/Tips/" + name));
        tips.name = name;
        return tips;
    }

    public void LoadAchievementTips(uint id)
    {
        LoadTips("AchievementTips").GetComponent<AchievementTips>().SetData(id);
    }

    public void LoadBuyTips(uint itemId, SellItem sell, bool showTips)
    {
        throw new NotImplementedException("area D");
    }

    public void LoadGetItemTips(List<DropItem> list)
    {
        throw new NotImplementedException("area D");
    }

    /// <summary>
    /// The got-a-hero panel is not among the game's scripts: it opens as a placeholder.
    /// </summary>
    public void LoadGetRoleTips(uint id)
    {
        LoadTips("GetRoleTips");
    }

    public void LoadItemJunXianTips(uint id)
    {
        throw new NotImplementedException("area E");
    }

    public void LoadItemShowIlluStraTips(uint type, uint id)
    {
        throw new NotImplementedException("area D");
    }

    public void LoadRoleDevTips(ItemInfo info)
    {
        throw new NotImplementedException("area J");
    }

    public void LoadSellTips(ItemInfo info)
    {
        throw new NotImplementedException("area D");
    }

    public void LoadShowInfoTips(string title, string content)
    {
        LoadTips("ItemShowInfoTips").GetComponent<ItemShowInfoTips>().SetData(title, content);
    }
}
