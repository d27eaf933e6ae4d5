/*
 * Builds the main-city screen and keeps it in step with game events. Start fills an icon button
 * for each UI-table row flagged for the main city, placing it in the IconBtnList slot given by the
 * row's IconPosOrder. It then hides the guidance button if guidance is closed, fills the diamond,
 * soul and coin displays, and attaches ActivityOnLineCheck. Show and DisShow also show and hide
 * the map list panel. OnMsg sends map and battle messages on to ListUI, and handles guidance and
 * VIP button visibility and currency refreshes itself.
 */
using System.Collections.Generic;
using dbc;
using UnityEngine;
using UnityEngine.UI;

public class MainCityUI : UIWndBase
{
    /// <summary>
    /// Indexed by the table's IconPosOrder, so the array must be longer than the largest order
    /// value of any row that is shown.
    /// </summary>
    public MainUIBtn[] IconBtnList;
    public MapListUI ListUI;
    public ShowMoneyUI MoneyUI;
    public Text Gold;
    public Text Soul;

    void Start()
    {
        InitMaincityIcon();
        Util.TryAddComponent<ActivityOnLineCheck>(gameObject);
    }

    private void InitMaincityIcon()
    {
        Dictionary<int, dbc.UIManager> dic_Data = DicDataManager.GetInstance().dic_UIManager;
        foreach (KeyValuePair<int, dbc.UIManager> item in dic_Data)
        {
            // Only rows whose flag is exactly 1 get set up; InitData activates the button, and
            // other slots keep whatever state the scene gave them.
            if (item.Value.NeedShowInMainCityUI == 1)
            {
                IconBtnList[item.Value.IconPosOrder].InitData(item.Value);
            }
        }

        // This runs after the loop, so it hides the guidance button that InitData may just have
        // activated. It needs a GuidanceUI row in dic_UIManager.
        if (ISingleton<GameDataMgr>.Instance().IsCloseGuid)
        {
            var data = DicDataManager.GetInstance().dic_UIManager[(int)WindowID.GuidanceUI];
            IconBtnList[data.IconPosOrder].gameObject.SetActive(false);
        }


        // The diamond amount goes into the field named Gold, while coins go through MoneyUI
        // instead of a plain text.
        Gold.text = ISingleton<GameDataMgr>.Instance().GetMoneyByType(MoneyType.MoneyType_Diamond).ToString();
        Soul.text = ISingleton<GameDataMgr>.Instance().GetMoneyByType(MoneyType.MoneyType_Soul).ToString();
        MoneyUI.SetData(ShowType.Right, ISingleton<GameDataMgr>.Instance().GetMoneyByType(MoneyType.MoneyType_Coin), MoneyType.MoneyType_Coin);
    }

    public override void InitUIData()
    {
        base.InitUIData();
    }

    public override void DisShow()
    {
        base.DisShow();
        ListUI.DisShow();
    }

    public override void Show()
    {
        base.Show();
        ListUI.Show();
    }

    /// <summary>
    /// The runtime type of param depends on the message: int for UseMoveNoTriggerEnemy,
    /// EnterOtherMap and UpdateMainCityMoney, bool for CloseGuid, and uint for GetTaskSetMap.
    /// Unboxing to any other type throws InvalidCastException.
    /// </summary>
    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);

        switch (msgId)
        {
            case WindowMsgID.BattleSuccess:
                ListUI.BattleSuccess();
                break;
            case WindowMsgID.BattleFail:
                ListUI.BattleFail();
                break;
            case WindowMsgID.UseSelectMap:
                ListUI.UseSelectAction();
                break;
            case WindowMsgID.UseMoveNoTriggerEnemy:
                ListUI.NoTriggerEnemy((int)param);
                break;
            case WindowMsgID.UseBackToChengChi:
                ListUI.BackToChengChi();
                break;
            case WindowMsgID.SetPlayerBorn:
                ListUI.SetBorn();
                break;
            case WindowMsgID.UpdateFeildEnemy:
                ListUI.UpdateFeildEnemy();
                break;
            case WindowMsgID.DeleteNpc:
                ListUI.DeleteNpc();
                break;
            case WindowMsgID.EnterOtherMap:
                ListUI.EnterOtherMap((MapBulidType)((int)param));
                break;
            case WindowMsgID.CloseGuid:
                var data = DicDataManager.GetInstance().dic_UIManager[(int)WindowID.GuidanceUI];
                // param is the new active state: true shows the guidance button and false hides
                // it.
                IconBtnList[data.IconPosOrder].gameObject.SetActive((bool)param);
                break;
            case WindowMsgID.GetTaskSetMap:
                ListUI.GetTaskSetMap((uint)param);
                break;
            case WindowMsgID.UpdateMainCityMoney:
                // Diamond refreshes Gold and soul refreshes Soul. Any other money type, coins
                // included, is handed to MoneyUI together with its type.
                MoneyType type = (MoneyType)((int)param);
                if (type == MoneyType.MoneyType_Diamond)
                {
                    Gold.text = ISingleton<GameDataMgr>.Instance().GetMoneyByType(type).ToString();
                }
                else if (type == MoneyType.MoneyType_Soul)
                {
                    Soul.text = ISingleton<GameDataMgr>.Instance().GetMoneyByType(type).ToString();
                }
                else
                {
                    MoneyUI.SetData(ShowType.Right, ISingleton<GameDataMgr>.Instance().GetMoneyByType(type), type);
                }
                break;
            case WindowMsgID.ShowVip:
                var vipData = DicDataManager.GetInstance().dic_UIManager[(int)WindowID.VipUI];
                // This message only ever shows the VIP button; nothing in this class hides it
                // again.
                IconBtnList[vipData.IconPosOrder].gameObject.SetActive(true);
                break;
        }
    }
    public void OnClickStartBattle()
    {
        UIManager.Instance.ShowWindow(WindowID.OfficialUI, true);
    }
}
