/*
 * Achievement window: on init it fetches the ordered id list from AchievementMgr, feeds it to the
 * loop scroll and refreshes it. Two buttons close this window before opening another one.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementUI : UIWndBase
{
    public AchievementScroll mScroll;
    private List<uint> mAchList;

    public override void InitUIData()
    {
        base.InitUIData();
        // The list is rebuilt each time the window data is initialised, so it reflects current
        // progress.
        Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
    }

    private void Init()
    {
        mAchList = ISingleton<AchievementMgr>.Instance().GetWndShowList();
        mScroll.InitData(mAchList);
        mScroll.Refresh();
    }

    //打开佣兵团界面
    public void OnShowTaskBagUI()
    {
        // Closes this window before opening the target window.
        Close();
        UIManager.Instance.ShowWindow(WindowID.TaskBagUI, true);
    }

    // 打开寻宝
    public void OnShowTreasureMapUI()
    {
        Close();
        UIManager.Instance.ShowWindow(WindowID.TreasureMapUI, true);
    }
}
