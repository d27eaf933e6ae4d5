/*
 * Shows today's pool for one BarType: the hero pool from BarMgr or the monster pool from
 * CopyCatMgr, depending on which message opened it. fromWindowID records that source, and SetData,
 * FixedUpdateUI and the refresh cost all branch on it. A stale pool is regenerated on open,
 * otherwise the stored one is shown; paying lets the player regenerate it at once.
 */
using UnityEngine;
using System.Collections.Generic;
using dbc;
using UnityEngine.UI;

public class BarPoolUI : FixedTimeUpdateUI
{
    public Text TitleName;

    public Text PriceText;

    public ItemUI[] ItemList;

    private BarType mType = BarType.Coin;

    private WindowID fromWindowID = WindowID.BarUI;

    private bool mIsGold;

    private int price;

    private List<uint> list;

    /// <summary>
    /// Gold pools cost 100 to refresh and other pools 20. ItemList needs at least as many slots as
    /// the pool holds.
    /// </summary>
    public void SetData(BarType type)
    {
        mType = type;

        if (fromWindowID == WindowID.BarUI)
        {
            if (mType == BarType.Gold)
            {
                price = 100;

                TitleName.text = "今日钻石武将池";
            }
            else
            {
                price = 20;

                TitleName.text = "今日黄金武将池";
            }

            list = ISingleton<BarMgr>.Instance().GetList(type);
        }
        else if (fromWindowID == WindowID.CopycatUI)
        {
            if (mType == BarType.Gold)
            {
                price = 100;

                TitleName.text = "今日SSSSR怪物池";
            }
            else
            {
                price = 20;

                TitleName.text = "今日SSSR怪物池";
            }

            list = ISingleton<CopyCatMgr>.Instance().GetList(type);
        }

        PriceText.text = price.ToString();

        for (int index = 0; index < list.Count; index++)
        {
            ItemList[index].SetData(list[index]);
        }
    }

    public override void InitUIData()
    {
        base.InitUIData();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);

        if (msgId == WindowMsgID.EnterBarPool)
        {
            fromWindowID = WindowID.BarUI;

            mType = (BarType)param;

            // IsReset judges the stored pool timestamp; a stale pool is rolled again by
            // FixedUpdateUI, which also redraws.
            if (IsReset(ISingleton<BarMgr>.Instance().GetPoolLastUpdate(mType)))
            {
                FixedUpdateUI();
            }
            else
            {
                SetData(mType);
            }
        }
        else if (msgId == WindowMsgID.CopyCatPool)
        {
            fromWindowID = WindowID.CopycatUI;

            mType = (BarType)param;

            if (IsReset(ISingleton<CopyCatMgr>.Instance().GetPoolLastUpdate(mType)))
            {
                FixedUpdateUI();
            }
            else
            {
                SetData(mType);
            }
        }
    }

    /// <summary>
    /// Regenerates the pool in whichever manager fromWindowID selects, then redraws.
    /// </summary>
    public override void FixedUpdateUI()
    {
        if (fromWindowID == WindowID.BarUI)
        {
            ISingleton<BarMgr>.Instance().SetList(mType);
        }
        else if (fromWindowID == WindowID.CopycatUI)
        {
            ISingleton<CopyCatMgr>.Instance().SetList(mType);
        }

        SetData(mType);
    }

    /// <summary>
    /// Checks Gold against price and deducts MoneyType_Diamond, passing FixedUpdateUI as the
    /// callback, so the pool changes only after the charge.
    /// </summary>
    public void OnClickUpdatePool()
    {
        if (ISingleton<GameDataMgr>.Instance().Gold >= price)
        {
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price, FixedUpdateUI, false);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowGoldNotEnough(fromWindowID);
        }
    }


}
