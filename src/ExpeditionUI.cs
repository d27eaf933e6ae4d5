/*
 * Runs the expedition window. Init pulls the level, enemy index and honor from ExpeditionMgr and
 * fills the five enemy slots from the dic_YzEnemy row for that level. It also sets the daily and
 * level reward lists, whose counts scale with the level. Claiming the daily reward records the
 * time and refreshes the button through UpdateGetDailyAwardBtn. Claiming the level reward advances
 * the level, resets the enemy index and refreshes through UpdateExpeditionUI, which reruns Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

using dbc;
using UnityEngine.Events;

public class ExpeditionUI : UIWndBase {

    [SerializeField]
    List<ExpeditionEnemyItem> EnemyList;
    [SerializeField]
    Text HonorNum;
    [SerializeField]
    Text LevelName;
    [SerializeField]
    List<ItemUI> DailyAwards;
    [SerializeField]
    Button GetDailyAwardBtn;

    int curLevel;
    int curEnemy;
    string[] dayItems;
    string[] floorItems;

    public override void InitUIData()
    {
        base.InitUIData();
        Init();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.UpdateGetDailyAwardBtn:
                GetDailyAward();
                break;
            case WindowMsgID.UpdateExpeditionUI:
                Init();
                break;
        }
    }

    private void Init()
    {
        GetDailyAward();
        curLevel = ISingleton<ExpeditionMgr>.Instance().CurLevel;
        curEnemy = ISingleton<ExpeditionMgr>.Instance().CurEnemy;
        HonorNum.text = ISingleton<ExpeditionMgr>.Instance().HonorValue.ToString();

        Dictionary<uint, YzEnemy> dic_YzEnemy = DicDataManager.GetInstance().dic_YzEnemy;
        Dictionary<uint, YzDayItem> dic_YzDayItem = DicDataManager.GetInstance().dic_YzDayItem;

        // Linear scan for the row whose EnemyLevel matches; if none matches, the slots and title
        // keep their previous contents. EnemyList needs at least five items.
        foreach (KeyValuePair<uint, YzEnemy> data in dic_YzEnemy)
        {
            if (curLevel == data.Value.EnemyLevel)
            {
                EnemyList[0].SetData(data.Value.Enemy1, 0);
                EnemyList[1].SetData(data.Value.Enemy2, 1);
                EnemyList[2].SetData(data.Value.Enemy3, 2);
                EnemyList[3].SetData(data.Value.Enemy4, 3);
                EnemyList[4].SetData(data.Value.Enemy5, 4);
                LevelName.text = curLevel + " " + data.Value.MapName + "部落";
                break;
            }
        }

        // Each pass overwrites both arrays, so they end up holding the last row enumerated;
        // ShowDailyAward and both claim paths read them.
        foreach (KeyValuePair<uint, YzDayItem> data in dic_YzDayItem)
        {
            dayItems = data.Value.DayItem.Split(new char[] { AppConst.GameJingHao });
            floorItems = data.Value.FloorItem.Split(new char[] { AppConst.GameJingHao });
           
        }
        ShowDailyAward();
    }

    private void GetDailyAward()
    {
        DateTime curDay = TimeSynchMgr.GetInstance().GetCurTime();
        DateTime lastDay = ISingleton<ExpeditionMgr>.Instance().LastGetDailyAwardTime;

        Image img_Bg = GetDailyAwardBtn.image;
        Text btnText = GetDailyAwardBtn.transform.GetChild(0).GetComponent<Text>();

        // Only the calendar date is compared, so one claim is allowed per day of the synced clock.
        // A never-set LastGetDailyAwardTime is the default DateTime, whose date differs from the
        // current one, so the button starts enabled.
        if (lastDay.Date != curDay.Date)
        {
            GetDailyAwardBtn.interactable = true;
            img_Bg.sprite = ResourceManager.LoadSprite("button_103");
            btnText.text = "领取";
        }
        else
        {
            GetDailyAwardBtn.interactable = false;
            img_Bg.sprite = ResourceManager.LoadSprite("button_100");
            btnText.text = "已领取";        
        }
    }

    private void ShowDailyAward()
    {
        for (int i = 0; i < DailyAwards.Count; i++)
        {
            DailyAwards[i].SetData(uint.Parse(dayItems[i].Split(new char[] { AppConst.GameFenHao })[0]));
            // The count is the entry's second field times curLevel, so 5 at level 4 shows 20.
            // DailyAwards may not outnumber dayItems.
            DailyAwards[i].SetCount(int.Parse(dayItems[i].Split(new char[] { AppConst.GameFenHao })[1])*curLevel,1);
        }
    }

    public void ShowLevelAward()
    {
        ShowGoodsData showData = new ShowGoodsData();
        showData.TipText = "过关成功可领取以下物品";
        showData.Title = "关卡奖励";
        // Claiming is enabled only once curEnemy has reached 5, the number of enemy slots.
        showData.CanClick = (curEnemy == 5);
        showData.OnClickEvent = GetLevelAward;
        for (int i = 0; i < floorItems.Length; i++)
        {
            showData.ThingID.Add(floorItems[i].Split(new char[] { AppConst.GameFenHao })[0]);
            showData.ThingNum.Add((int.Parse(floorItems[i].Split(new char[] { AppConst.GameFenHao })[1])*curLevel).ToString());
        }
        UIManager.Instance.ShowWindow(WindowID.ShowGoodsUI);
        UIManager.Instance.SendMsg(WindowID.ShowGoodsUI, WindowMsgID.ShowGoods, showData);
    }

    private void GetLevelAward()
    {
        Util.GetAndShowAward(floorItems,curLevel);
        // The level stops advancing at 100, where a victory tip is shown instead; the enemy index
        // is reset to 0 in both cases.
        if (curLevel < 100)
        {
            ISingleton<ExpeditionMgr>.Instance().SetCurLevel(++curLevel);
        }
        else
        {
            ISingleton<CommonTip>.Instance().ShowTip("恭喜您远征胜利！");
        }
        ISingleton<ExpeditionMgr>.Instance().SetCurEnemyValue(0);
        UIManager.Instance.CloseWindow(WindowID.ShowGoodsUI);
        UIManager.Instance.SendMsg(WindowID.ExpeditionUI, WindowMsgID.UpdateExpeditionUI, null);
    }

    /// <summary>
    /// 显示远征荣誉界面按扭的响应
    /// </summary>
    public void OnClickShowHonorUI()
    {
        UIManager.Instance.ShowWindow(WindowID.HonorUI);
    }

    public void OnClickGetDailyAward()
    {
        // The time is stored before the refresh message, so GetDailyAward then sees today's date
        // and disables the button.
        ISingleton<ExpeditionMgr>.Instance().SetGetDailyAwardTime(TimeSynchMgr.GetInstance().GetCurTime());
        Util.GetAndShowAward(dayItems,curLevel);
        UIManager.Instance.SendMsg(WindowID.ExpeditionUI, WindowMsgID.UpdateGetDailyAwardBtn, null);
    }
}
