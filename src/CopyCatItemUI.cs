using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One resource ground, coin or diamond: today's tries left (one a day for each unlocked map
/// state), the timer until its next free challenge, the challenge that catches a monster of its
/// pool, and the pool itself.
/// </summary>
public class CopyCatItemUI : MonoBehaviour
{
    public Text Title;

    public Text TimesText;

    public Text DurTime;

    public GameObject Icon;

    private BarType mType = BarType.Coin;

    private int mTimes;

    private bool isShowTime;

    void Start()
    {
        UIEventListener.Get(Icon).onClick = OnClickShowPool;
    }

    private void OnClickShowPool(GameObject obj)
    {
        UIManager.Instance.ShowWindow(WindowID.BarPoolUI);

        UIManager.Instance.SendMsg(WindowID.BarPoolUI, WindowMsgID.CopyCatPool, mType);
    }

    public void SetData(BarType type)
    {
        mType = type;

        CopyCatMgr mgr = ISingleton<CopyCatMgr>.Instance();

        Title.text = type == BarType.Coin ? "金币资源场" : "钻石资源场";

        mTimes = mgr.GetUnLockCount() - mgr.GetTims(type);

        TimesText.text = LanguageMgr.Instance.GetText("Bar_day_remain_time", new object[] { mTimes, mgr.GetUnLockCount() });

        isShowTime = !mgr.IsFree(type);

        ShowTime();
    }

    void Update()
    {
        if (isShowTime && Time.frameCount % 20 == 0)
        {
            isShowTime = !ISingleton<CopyCatMgr>.Instance().IsFree(mType);

            ShowTime();
        }
    }

    /// <summary>
    /// The free timer: coin grounds renew every 12 hours, diamond ones every 24 (CopyCatMgr.IsFree).
    /// </summary>
    private void ShowTime()
    {
        if (!isShowTime)
        {
            DurTime.text = "本次免费";

            return;
        }

        int dur = mType == BarType.Coin ? 12 * 3600 : 24 * 3600;

        int remain = ISingleton<CopyCatMgr>.Instance().GetLastUpdate(mType) + dur - TimeSynchMgr.GetInstance().GetCurSecond();

        DurTime.text = CommonMethod.CommonMethod_Time.GetCountTimeForLeftTimeUint((uint)remain, FormatType.hour_min_sec) + "后免费";
    }

    /// <summary>
    /// A free challenge with a try left catches one monster of today's pool: the tries and the
    /// timer are saved and the monster shows in GetItemTips.
    /// </summary>
    public void OnClickChallenge()
    {
        CopyCatMgr mgr = ISingleton<CopyCatMgr>.Instance();

        if (mTimes <= 0)
        {
            ISingleton<CommonTip>.Instance().ShowTip("今日挑战次数已用完");

            return;
        }

        if (isShowTime)
        {
            ISingleton<CommonTip>.Instance().ShowTip(DurTime.text);

            return;
        }

        mgr.SetLastUpdate(mType);

        mgr.SetTimes(mType);

        uint id = mgr.RandomEnemy(mType);

        ISingleton<ItemDataMgr>.Instance().GMGetItem(id, 1, false);

        TipsManager.GetInstance().LoadGetItemTips(new List<DropItem> { new DropItem { id = id, num = 1 } });

        SetData(mType);
    }
}
