using System;

/// <summary>
/// The player's purse (coin, diamonds as Gold, soul), strategy points and guide state, saved as
/// the player data.
/// </summary>
public class GameDataMgr : ISingleton<GameDataMgr>
{
    public int Coin;

    public int Gold;

    public int Soul;

    public int Strategy = 100;

    /// <summary>The guide still has to be shown (a new player).</summary>
    public bool IsGuid = true;

    /// <summary>The player closed the guide, so its main-city icon stays hidden.</summary>
    public bool IsCloseGuid;

    /// <summary>
    /// Adds num (negative to pay) of one currency. A payment larger than the purse is refused
    /// with the not-enough tip and changes nothing; otherwise the purse is saved, the main city's
    /// money is refreshed, a gain is shown when show is set, and callBack runs.
    /// </summary>
    public void AddMoneyByType(MoneyType type, int num, Action callBack = null, bool show = true)
    {
        if (GetMoneyByType(type) + num < 0)
        {
            if (type == MoneyType.MoneyType_Diamond)
            {
                ISingleton<CommonTip>.Instance().ShowGoldNotEnough(UIManager.Instance.CurShowWnd.wndID);
            }
            else
            {
                ISingleton<CommonTip>.Instance().ShowCoinNotEnough();
            }
            return;
        }
        switch (type)
        {
            case MoneyType.MoneyType_Coin:
                Coin += num;
                break;
            case MoneyType.MoneyType_Diamond:
                Gold += num;
                break;
            case MoneyType.MoneyType_Soul:
                Soul += num;
                break;
        }
        SaveGameData();
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UpdateMainCityMoney, (int)type);
        if (show && num > 0)
        {
            ISingleton<CommonTip>.Instance().ShowTipsById(102, MoneyName(type) + "x" + num);
        }
        if (callBack != null)
        {
            callBack();
        }
    }

    public int GetMoneyByType(MoneyType type)
    {
        switch (type)
        {
            case MoneyType.MoneyType_Coin:
                return Coin;
            case MoneyType.MoneyType_Diamond:
                return Gold;
            case MoneyType.MoneyType_Soul:
                return Soul;
        }
        return 0;
    }

    public void AddStrategy(int num)
    {
        Strategy += num;
        SaveGameData();
    }

    public void FinishGuid()
    {
        IsGuid = false;
        SaveGameData();
    }

    public void CloseGuid()
    {
        IsCloseGuid = true;
        SaveGameData();
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.CloseGuid, false);
    }

    public void SetGameData(GameDataMgr data)
    {
        ISingleton<GameDataMgr>.instance = data;
    }

    /// <summary>
    /// The name of the currency's item (type 0 with the currency as its subtype).
    /// </summary>
    private static string MoneyName(MoneyType type)
    {
        foreach (dbc.Item item in DicDataManager.GetInstance().dic_Item.Values)
        {
            if (item.Type == 0 && item.SubType == (uint)type)
            {
                return "【" + item.Name + "】";
            }
        }
        return type.ToString();
    }

    public void SaveGameData()
    {
        ISingleton<GameDataConfig>.Instance().WritePlayerData(ISingleton<GameDataMgr>.instance);
    }

    /// <summary>The purse is kept in the local save and has no server message to register.</summary>
    public void Init()
    {
    }

    /// <summary>Called on the login answer; the server keeps no purse, so there is nothing to ask.</summary>
    public void OnReqServerMoney()
    {
    }
}
