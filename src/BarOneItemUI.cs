/*
 * Drives the single-draw button of one tavern card. SetData picks the Bar table row (key 1 for
 * Coin, 3 otherwise), the button sprite and the timer length. It reads the counters from BarMgr
 * and sets the isFree, isShowTime and isMustGet flags. Update then polls the countdown while
 * isShowTime is set, and flips the button to free when the countdown ends. OnClickLotteryButton
 * charges a free draw, a ticket or currency, then reaches BarOneCostCallBack, either directly or
 * through the money callback. BarOneCostCallBack passes the flags to BarMgr.GetLotteryList, shows
 * the drop tips and notifies the tavern window. SetData must run before a click, since mBar and
 * the flags come from it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Single-draw button state: free, ticket, or currency, plus the countdown and the daily or pity
/// counters.
/// </summary>
public class BarOneItemUI : MonoBehaviour
{
    public ShowMoneyUI OneMoneyUI;

    public GameObject ItemIcon;

    public Image ButtonImage;

    public Text DurTime;

    public Text TimesText;

    private int mDurTime;

    private int mTimes;

    private dbc.Bar mBar;

    private int price;

    private bool isShowTime;

    private int mNum;

    private bool isFree = false;

    private bool isMustGet = false;

    private int remain;

    private BarType mType = BarType.Coin;

    private List<DropItem> lotteryList;

    private string time_free = "后免费";

    /// <summary>
    /// All three flags are reset first, so a free or guaranteed state from an earlier call never
    /// carries over. num is the single-draw ticket count passed in by BarItemUI.
    /// </summary>
    public void SetData(BarType type, int num)
    {
        mType = type;

        mNum = num;

        isFree = false;

        isShowTime = false;

        isMustGet = false;

        if (type == BarType.Coin)
        {
            mBar = DicDataManager.GetInstance().dic_Bar[1];

            ButtonImage.sprite = ResourceManager.LoadSprite("button_101");

            // 300 seconds matches the 5 * 60 interval in BarMgr.IsFree for Coin. Update adds it to
            // the last free-draw time to get the time left.
            mDurTime = 300;

            // Coin allows 5 counted draws a day. Once they are used up, the free timer is hidden
            // and the button always charges.
            mTimes = 5 - ISingleton<BarMgr>.Instance().GetTimes(type);

            if (mTimes <= 0)
            {
                DurTime.gameObject.SetActive(false);

                TimesText.gameObject.SetActive(false);

                SetShowMoney(num);

                isShowTime = false;

            }
            else
            {
                TimesText.gameObject.SetActive(true);

                // The text shows draws left against the daily 5. For example, GetTimes returning 2
                // shows 3 of 5.
                TimesText.text = LanguageMgr.Instance.GetText("Bar_day_remain_time", new object[] { mTimes, 5 });

                if (ISingleton<BarMgr>.Instance().IsFree(type))
                {

                    OneMoneyUI.gameObject.SetActive(false);

                    ItemIcon.SetActive(false);

                    DurTime.text = "本次免费";

                    isShowTime = false;

                    isFree = true;
                }
                else
                {
                    SetShowMoney(num);

                    isShowTime = true;

                    isFree = false;
                }
            }
        }
        else
        {
            mBar = DicDataManager.GetInstance().dic_Bar[3];

            ButtonImage.sprite = ResourceManager.LoadSprite("button_105");

            // 24 * 3600 matches the non-Coin interval in BarMgr.IsFree.
            mDurTime = 24 * 3600;

            // Gold counts toward 10. When 1 or fewer remain, this draw is marked as the guaranteed
            // pool hero.
            mTimes = 10 - ISingleton<BarMgr>.Instance().GetTimes(type);

            if (mTimes <= 1)
            {
                TimesText.text = "本次必得钻石池武将";

                // BarMgr.SetTimes wraps the Gold count back to 0 at 10, so mTimes runs from 10
                // down to 1. A stored count of 9 gives mTimes 1. The next draw then passes must,
                // which makes RandomLotteryOnes pick a pool hero.
                isMustGet = true;
            }
            else
            {
                TimesText.text = LanguageMgr.Instance.GetText("Bar_times_Get_item", new object[] { mTimes, "钻石池" });
            }

            if (ISingleton<BarMgr>.Instance().IsFree(type))
            {
                OneMoneyUI.gameObject.SetActive(false);

                ItemIcon.SetActive(false);

                DurTime.text = "本次免费";

                isShowTime = false;

                isFree = true;
            }
            else
            {
                SetShowMoney(num);

                isShowTime = true;

                isFree = false;
            }
        }
    }

    private void SetShowMoney(int num)
    {
        // Price is the second field of the table string after splitting on AppConst.GameFenHao.
        price = int.Parse(mBar.Price.Split(AppConst.GameFenHao)[1]);

        // When a ticket is held, the ticket icon replaces the price, and the money widget is not
        // given the price.
        if (num > 0)
        {
            OneMoneyUI.gameObject.SetActive(false);

            ItemIcon.SetActive(true);
        }
        else
        {
            OneMoneyUI.gameObject.SetActive(true);

            ItemIcon.SetActive(false);

            // (MoneyType)mType casts the bar type directly to a money type, so the two enums must
            // line up value for value.
            OneMoneyUI.SetData(ShowType.Middle, price, (MoneyType)mType);
        }

    }

    void Update()
    {
        // Refreshes the countdown every 20th frame instead of every frame.
        if (Time.frameCount % 20 == 0)
        {
            if (isShowTime)
            {
                // While ActivityMgr.IsChangeTime is set, no time is computed and a fixed
                // placeholder text is shown instead.
                if (!ISingleton<ActivityMgr>.Instance().IsChangeTime)
                {
                    // Time left is the last free-draw time plus the interval, minus now. For
                    // example, last 1000, interval 300 and now 1200 gives 100 seconds.
                    remain = ISingleton<BarMgr>.Instance().GetLastUpdate(mType) + mDurTime - TimeSynchMgr.GetInstance().GetCurSecond();

                    DurTime.text = CommonMethod.CommonMethod_Time.GetCountTimeForLeftTimeUint((uint)remain, FormatType.hour_min_sec) + time_free;

                    // On expiry the button switches to free; the timer restarts when that draw is used.
                    if (remain <= 0)
                    {
                        OneMoneyUI.gameObject.SetActive(false);

                        ItemIcon.SetActive(false);

                        DurTime.text = "本次免费";

                        isShowTime = false;

                        isFree = true;
                    }
                }
                else
                {
                    DurTime.text = "99;99;99" + time_free;
                }

            }
        }
    }

    /// <summary>
    /// Order of payment: free draw, then a ticket if held, then coin or diamond. A diamond payment
    /// returns early and draws only through the AddMoneyByType callback.
    /// </summary>
    public void OnClickLotteryButton()
    {
        Util.LogYang("抽一次");

        if (!isFree)
        {
            if (mNum > 0)
            {
                // Spends one of mBar.ItemPrice, then falls through to the draw at the end.
                ISingleton<ItemDataMgr>.Instance().UseItem(mBar.ItemPrice, 1);
            }
            else
            {
                if (mType == BarType.Coin)
                {
                    if (ISingleton<GameDataMgr>.Instance().Coin >= price)
                    {
                        // A coin charge passes no callback, so control falls through to the direct
                        // BarOneCostCallBack call below.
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
                    // Any type other than Coin is checked against the Gold balance.
                    if (ISingleton<GameDataMgr>.Instance().Gold >= price)
                    {
                        ISingleton<GameDataMgr>.Instance().AddMoneyByType((MoneyType)mType, -price, BarOneCostCallBack, false);
                    }
                    else
                    {
                        // An insufficient balance shows the tip for the tavern window and falls to
                        // the return without drawing.
                        ISingleton<CommonTip>.Instance().ShowGoldNotEnough(WindowID.BarUI);
                    }

                    return;
                }
            }
        }
        else
        {
            // Restarts the free timer before the draw happens.
            ISingleton<BarMgr>.Instance().SetLastUpdate(mType);
        }

        BarOneCostCallBack();
    }

    private void BarOneCostCallBack()
    {
        // isFree lets BarMgr.SetTimes count a free Coin draw toward the daily cap, and isMustGet
        // forces a pool hero. The items are already granted inside this call.
        lotteryList = ISingleton<BarMgr>.Instance().GetLotteryList(mType, false, mBar, isFree, isMustGet);

        TipsManager.GetInstance().LoadGetItemTips(lotteryList);

        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BarUI)
        {
            // BarUI is only notified when it is the window currently shown. Otherwise no message
            // is sent.
            UIManager.Instance.SendMsg(WindowID.BarUI, WindowMsgID.BarLotteryCallBack, 0);
        }
    }
}
