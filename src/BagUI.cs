/*
 * Bag window that hosts a BagBase grid, a coin display and one tips panel per item type.
 * InitUIData loads props from the common package and shows tips for the first item. Tab messages
 * reload the grid and slot messages switch the tips. UpdateItemUI refreshes both the grid and the
 * coins while keeping the given item selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class BagUI : UIWndBase
{
    /// <summary>
    /// 背包管理类
    /// </summary>
    public BagBase mBagBase;

    /// <summary>
    /// 道具Tips
    /// </summary>
    public GameObject[] TipsList;

    public ShowMoneyUI showMoney;

    /// <summary>
    /// 当前背包类型
    /// </summary>
    private ItemType bagType;

    /// <summary>
    /// 当前背包包类型
    /// </summary>
    private PackageType BagPackType;

    /// <summary>
    /// 刷新背包提示面板
    /// </summary>
    public override void InitUIData()
    {
        base.InitUIData();

        Init();

        InitTips();
    }

    /// <summary>
    /// Index 0 is a real item whenever GetItemNum is positive, because padding is appended after
    /// sorting.
    /// </summary>
    public void InitTips()
    {
        if (mBagBase.GetItemNum() > 0)
        {
            ShowTipsByInfo(mBagBase.BagItemList[0]);
        }
        else
        {
            ShowTipsByInfo(null);
        }
    }

    public virtual void Init()
    {
        mBagBase.Init(ItemType.Prop, PackageType.PackageType_Common);

        UpdateMoney();
    }

    /// <summary>
    /// Passed to SetBag and run after each reload. Only the empty case needs handling here, because
    /// a non-empty reload selects a slot whose toggle sends ChageBagItemToggle.
    /// </summary>
    private void SetBagCallBack()
    {
        if (mBagBase.GetItemNum() == 0)
        {
            ShowTipsByInfo(null);
        }
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);

        if (msgId == WindowMsgID.ChangeBagTag)
        {
            BagToggleContent con = (BagToggleContent)param;

            mBagBase.SetBag(con.ty, con.pg, SetBagCallBack);
        }
        else if (msgId == WindowMsgID.ChageBagItemToggle)
        {
            ShowTipsByInfo((ItemInfo)param);
        }
        else if (msgId == WindowMsgID.UpdateItemUI)
        {
            mBagBase.UpdateData((ItemInfo)param);

            UpdateMoney();
        }
    }

    public virtual void UpdateMoney()
    {
        if (showMoney != null)
        {
            showMoney.SetData(ShowType.Right, ISingleton<GameDataMgr>.Instance().Coin, MoneyType.MoneyType_Coin);
        }
    }

    public virtual void ShowTipsByInfo(ItemInfo info)
    {
        for (int index = 0; index < TipsList.Length; index++)
        {

            if (info == null)
            {
                TipsList[index].SetActive(false);
            }
            else
            {
                // The item's type value minus one picks the panel, so type 2 shows TipsList[1]; a
                // window with a single panel always uses panel 0.
                uint tagNum = info.GetType() - 1;

                if (TipsList.Length == 1)
                {
                    tagNum = 0;
                }

                TipsList[index].SetActive(tagNum == index);

                if (tagNum == index)
                {
                    ItemTipsBase ItemTips = TipsList[tagNum].GetComponent<ItemTipsBase>();

                    ItemTips.ShowItemTips(info);
                }
            }
        }
    }
}
