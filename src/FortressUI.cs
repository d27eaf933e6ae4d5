/*
 * Drives the fortress instance window. InitUIData resolves the current BaoLei instance id, makes
 * sure FuBenMgr has a record for it, and applies a reset when the record's reset flag is off. It
 * then shows the description and the remaining boxes and bosses. Paying the reset price triggers
 * CostGoldCallBack, which forces a full reset through FixedUpdateUI and redraws.
 */
using UnityEngine;
using dbc;
using UnityEngine.UI;

public class FortressUI : FixedTimeUpdateUI
{
    #region 组件
    /// <summary>
    /// 据点名
    /// </summary>
    public Text Titile;
    /// <summary>
    /// 介绍
    /// </summary>
    public Text Infomation;
    /// <summary>
    /// 宝箱数量
    /// </summary>
    public Text BoxNum;
    /// <summary>
    /// Boss数量
    /// </summary>
    public Text BossNum;
    /// <summary>
    /// 重置花费
    /// </summary>
    public Text PriceText;
    #endregion
    #region 变量
    /// <summary>
    /// 副本ID
    /// </summary>
    private uint FubenID;
    /// <summary>
    /// 副本数据
    /// </summary>
    private FuBenData mFubenData;

    /// <summary>
    /// The reset costs 50 diamonds; the balance test below reads Gold, the diamond count.
    /// </summary>
    private int price=50;
    #endregion

    #region 生命周期
    /// <summary>
    /// 初始化
    /// </summary>
    public override void InitUIData()
    {
        base.InitUIData();
        PriceText.text = price.ToString();
        FubenID = Util.GetCurFubenID(MapBulidType.BaoLei);
        // AddFuBen never duplicates a record, so the lookup that follows finds one.
        ISingleton<FuBenMgr>.Instance().AddFuBen(FubenID);
        mFubenData = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(FubenID);

        if (!ISingleton<FuBenMgr>.Instance().IsCanResetFuBen(FubenID))
        {
            // When IsReset gives false, ResetFuBen only stores false in the flag. When it gives
            // true, the counters, floor and reset time are cleared.
            ISingleton<FuBenMgr>.Instance().ResetFuBen(FubenID, IsReset(mFubenData.LastUpdateMapTime));
        }
        PagodaEnemy mData = DicDataManager.GetInstance().dic_Pagoda[FubenID];

        Infomation.text = mData.Dia;

        Titile.text = Util.GetMapNameByID(FubenID);
        ShowUI();

    }

    private void ShowUI()
    {
        // Remaining counts are the AppConst totals minus progress, so 3 of 5 boxes taken shows 2
        // of 5.
        BoxNum.text = LanguageMgr.Instance.GetText("Remain_Box", (AppConst.FubenBox - mFubenData.GetBoxNum), AppConst.FubenBox);
        BossNum.text = LanguageMgr.Instance.GetText("Remain_Boss", (AppConst.FubenBoss - mFubenData.KillCommonBoss), AppConst.FubenBoss);
    }


    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }
    #endregion


    #region 功能函数
    /// <summary>
    /// 刷新
    /// </summary>
    public override void FixedUpdateUI()
    {
        ISingleton<FuBenMgr>.Instance().ResetFuBen(FubenID, true);
        ShowUI();
    }

    /// <summary>
    /// 重置的回调
    /// </summary>
    void CostGoldCallBack()
    {
        FixedUpdateUI();
        ISingleton<CommonTip>.Instance().ShowTip("重置副本成功");
    }

    #region 点击重置副本
    public void ResetFuBenData()
    {
        if (ISingleton<GameDataMgr>.Instance().Gold >= price)
        {
            // The price is passed negative to deduct it. The reset and the success tip happen in
            // the callback handed to AddMoneyByType, not here.
            ISingleton<GameDataMgr>.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, -price, CostGoldCallBack);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.FortressUI);
        }
    }
    #endregion

    public void EnterFuBen()
    {
        // Sets the player map level to 5 and asks the main city to switch maps before closing this
        // window.
        ISingleton<PlayerMapMgr>.Instance().SetLevel(5);
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.EnterOtherMap, MapBulidType.None);
        Close();
    }
    #endregion
}
