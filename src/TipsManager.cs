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

    /// <summary>
    /// The buy tips for the item as sold by sell; showTips shows its count buttons.
    /// </summary>
    public void LoadBuyTips(uint itemId, SellItem sell, bool showTips)
    {
        ItemBuyTips tips = LoadTips("ItemBuyTips").GetComponent<ItemBuyTips>();
        tips.ShowItemTips(itemId);
        tips.SetSellItem(sell, showTips);
    }

    public void LoadGetItemTips(List<DropItem> list)
    {
        LoadTips("GetItemTips").GetComponent<GetItemTips>().SetData(list);
    }

    /// <summary>
    /// The got-a-hero panel is not among the game's scripts: it opens as a placeholder, which a tap
    /// takes away.
    /// </summary>
    public void LoadGetRoleTips(uint id)
    {
        GameObject tips = LoadTips("GetRoleTips");
        UIEventListener.Get(tips).onClick = delegate { UnityEngine.Object.Destroy(tips); };
    }

    public void LoadItemJunXianTips(uint id)
    {
        LoadTips("ItemJunXianTips").GetComponent<ItemJunXianTips>().SetData(id);
    }

    /// <summary>The card and description of a hero, or of an enemy for type 5.</summary>
    public void LoadItemShowIlluStraTips(uint type, uint id)
    {
        LoadTips("ItemShowIllustraTips").GetComponent<ItemShowIllustraTips>().SetData(type, id);
    }

    public void LoadRoleDevTips(ItemInfo info)
    {
        LoadTips("ItemRoleDevTips").GetComponent<ItemRoleDevTips>().ShowItemTips(info);
    }

    /// <summary>
    /// Asks to sell the whole bag entry, showing its price (ItemPriceUI) for its count; OK pays the
    /// sale price times the count in coins and removes the entry (its stones go back to the bag).
    /// </summary>
    public void LoadSellTips(ItemInfo info)
    {
        GameObject tips = LoadTips("ItemSellTips");
        dbc.Item item = DicDataManager.GetInstance().GetItemDataByID(info.Id);
        tips.transform.Find("Content").GetComponent<UnityEngine.UI.Text>().text = "出售" + Util.SetTextColor(item.Name, Util.GetQualityColor(info.m_qaulity)) + "x" + info.num;
        tips.GetComponentInChildren<ItemPriceUI>().SetPriceData(item, info.num);
        tips.transform.Find("Cancel").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate
        {
            UnityEngine.Object.Destroy(tips);
        });
        tips.transform.Find("OK").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate
        {
            UnityEngine.Object.Destroy(tips);
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, (int)item.SalePrice * info.num);
            ISingleton<ItemDataMgr>.Instance().RemoveItem(info);
            if (UIManager.Instance.CurShowWnd.wndID == WindowID.BagUI)
            {
                UIManager.Instance.SendMsg(WindowID.BagUI, WindowMsgID.UpdateItemUI, info);
            }
        });
    }

    public void LoadShowInfoTips(string title, string content)
    {
        LoadTips("ItemShowInfoTips").GetComponent<ItemShowInfoTips>().SetData(title, content);
    }
}
