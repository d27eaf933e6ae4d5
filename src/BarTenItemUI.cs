/*
 * Ten-draw button for one BarType. SetData loads the Bar row and decides whether the draw is paid
 * with a held item or with currency, and the click handler charges and then runs the draw. After
 * an item or coin payment the draw in BarTenCostCallBack runs at once; for diamonds it runs only
 * from the spending callback.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BarTenItemUI : MonoBehaviour
{
    public ShowMoneyUI TenMoneyUI;

    public Image ButtonImage;

    public Text Dec;

    public GameObject ItemIcon;


    private dbc.Bar mBar;

    private int price;

    private bool isShowTime;

    private int mNum;

    private BarType mType = BarType.Coin;

    private List<DropItem> lotteryList;

    /// <summary>
    /// num is the number of draw items held; Coin uses Bar row 2 and every other type row 4.
    /// </summary>
    public void SetData(BarType type, int num)
    {
        mType = type;

        mNum = num;

        if (type == BarType.Coin)
        {
            mBar = DicDataManager.GetInstance().dic_Bar[2];

            ButtonImage.sprite = ResourceManager.LoadSprite("button_101");

            Dec.text = LanguageMgr.Instance.GetText("Bar_must_get_item", new object[] { "黄金池" });

            SetShowMoney(num);
        }
        else
        {
            mBar = DicDataManager.GetInstance().dic_Bar[4];

            ButtonImage.sprite = ResourceManager.LoadSprite("button_105");

            Dec.text = LanguageMgr.Instance.GetText("Bar_must_get_item", new object[] { "钻石池" });

            SetShowMoney(num);

        }
    }

    private void SetShowMoney(int num)
    {
        // The price is the second field of mBar.Price after splitting on AppConst.GameFenHao; a
        // string with fewer than two fields, or a non-numeric second field, throws.
        price = int.Parse(mBar.Price.Split(AppConst.GameFenHao)[1]);

        if (num > 0)
        {
            TenMoneyUI.gameObject.SetActive(false);

            ItemIcon.SetActive(true);
        }
        else
        {
            TenMoneyUI.gameObject.SetActive(true);

            ItemIcon.SetActive(false);

            TenMoneyUI.SetData(ShowType.Middle, price, (MoneyType)mType);
        }

    }

    /// <summary>
    /// A held draw item is used first and nothing else is charged. Coin is deducted with no
    /// callback and the draw follows in this method. Gold is deducted with BarTenCostCallBack as
    /// the callback and the method returns, so the draw runs from that callback.
    /// </summary>
    public void OnClickLotteryButton()
    {
        Util.LogYang("抽十次");

        if (mNum > 0)
        {
            ISingleton<ItemDataMgr>.Instance().UseItem(mBar.ItemPrice, 1);
        }
        else
        {
            if (mType == BarType.Coin)
            {
                if (ISingleton<GameDataMgr>.Instance().Coin >= price)
                {
                    ISingleton<GameDataMgr>.Instance().AddMoneyByType((MoneyType)mType, -price, null, false);
                }
                else
                {
                    ISingleton<CommonTip>.Instance().ShowCoinNotEnough();

                    return;
                }
            }
            else
            {
                if (ISingleton<GameDataMgr>.Instance().Gold >= price)
                {
                    ISingleton<GameDataMgr>.Instance().AddMoneyByType((MoneyType)mType, -price, BarTenCostCallBack, false);
                }
                else
                {
                    ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.BarUI);
                }

                return;
            }
        }

        BarTenCostCallBack();
    }

    /// <summary>
    /// Draws ten including the guaranteed slot, shows the results, and tells BarUI to refresh its
    /// counters if it is the window on screen.
    /// </summary>
    private void BarTenCostCallBack()
    {
        lotteryList = ISingleton<BarMgr>.Instance().GetLotteryList(mType, true, mBar, false, false);

        TipsManager.GetInstance().LoadGetItemTips(lotteryList);

        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BarUI)
        {
            UIManager.Instance.SendMsg(WindowID.BarUI, WindowMsgID.BarLotteryCallBack, 0);
        }
    }
}
