/*
 * Holds saved activity and reward state: claim flags per reward track, login streak, totals and
 * clock-tamper flags. Most changes are saved at once through GameDataConfig. SetActivityData
 * installs loaded data as the singleton and immediately runs LoginCheck. LoginCheck and
 * CheckChangeTime compare the current time with fixed bounds and with LastLoginTime; out-of-range
 * results set IsChangeTime and raise FreezeCount. Some recharge amounts clear the flag again, and
 * code redemption goes through a request and response message pair.
 */
using UnityEngine;
using System;
using dbc;
using Random = UnityEngine.Random;
using FENVILIA.Manager;
using ProtoCmd;
using PCustomDataType;

public class ActivityMgr : ISingleton<ActivityMgr>
{
    /// <总体状态数据
    public bool[] ActivityFinishState = new bool[8];

    /// <登陆奖励领取状态
    public bool[] LoginGetList = new bool[7];

    /// <充值奖励领取状态
    public bool[] RechargeGetList = new bool[16];

    //军衔礼包领取状态
    public bool[] JunxianGetList = new bool[10];

    /// <限时礼包可用等级
    public uint TimeLevel = 1;

    /// <限时礼包领取状态
    public bool[] CostGetList = new bool[13];


    /// <上次签到时间
    public DateTime LastQiandaoTime;

    /// <签到总天数
    public int QiandaoTotalDay;

    /// <上次登陆时间
    public DateTime LastLoginTime;

    /// <连续登陆天数
    public int LoginDay;

    /// <充值总数
    public int RechargeTotal;

    /// <距离上次登录时间
    public float DurTime;

    /// <消耗总数
    public int CostTotal;

    //系统时间修改状态
    public bool IsChangeTime;

    //改变时间次数
    public int ChangeCount;

    //封账号次数
    public int FreezeCount;

    //领取vip奖励(以index计时)
    public int LastGetVip;

    //玩家VIP标记判断
    public bool IsVip;


    /// <summary>
    /// Scratch values reused by the time checks and refilled on each call.
    /// </summary>
    private uint min_time;
    private uint max_time;
    private uint now_time;
    
    /// <设置局部成员变量
    public void SetActivityData(ActivityMgr data)
    {
        if (data.RechargeGetList.Length < RechargeGetList.Length)
        {
            // Older saves may have shorter arrays. They are copied into arrays of the current
            // length, old flags are kept and new slots start as false.
            bool[] temparray = data.RechargeGetList;
            data.RechargeGetList = new bool[RechargeGetList.Length];
            for (int i = 0; i < temparray.Length; i++)
            {
                data.RechargeGetList[i] = temparray[i];
            }
        }

        if (data.CostGetList.Length < CostGetList.Length)
        {
            bool[] temparray = data.CostGetList;
            data.CostGetList = new bool[CostGetList.Length];
            for (int i = 0; i < temparray.Length; i++)
            {
                data.CostGetList[i] = temparray[i];
            }
        }


        // With no freezes recorded, any leftover tamper flag is cleared on load.
        if (data.FreezeCount == 0)
        {
            data.IsChangeTime = false;
        }

        // Each load sets IsVip to true and clears the Facebook and Plane finished flags.
        data.IsVip = true;
        data.ActivityFinishState[(int) ActivityType.Facebook] = false;
        data.ActivityFinishState[(int) ActivityType.Plane] = false;

        // The instance is set before LoginCheck because that method reads and writes through the
        // singleton.
        ISingleton<ActivityMgr>.instance = data;
        LoginCheck();

    }

    //保存活动数据到本地
    public void SaveActivityData()
    {
        ISingleton<GameDataConfig>.Instance().WriteActivityData(ISingleton<ActivityMgr>.instance);
    }

    /// <设置某项活动结束状态
    // 设置某项活动结束状态 用于全局判断当前是否有活动结束
    public void SetActivityFinishState(ActivityType state)
    {
        // Acts only the first time, so the window message and the save happen once per activity.
        if (ActivityFinishState[(int)state] == false)
        {
            //只修改一次小红点
            ActivityFinishState[(int)state] = true;
            // Activity table keys are the ActivityType value plus one.
            int UItype = DicDataManager.GetInstance().dic_Activity[(uint)state + 1].ActivityUI;
            UIManager.Instance.SendMsg(WindowID.ActivityUI, WindowMsgID.UpdadteAcivityFinish, UItype);
            SaveActivityData();
        }
    }

    /// <每日签到成功
    //每日签到成功 如签满30天 那么将开启领取签满奖励功能（充值界面）
    public void QiandaoSucceed()
    {
        LastQiandaoTime = TimeSynchMgr.GetInstance().GetCurTime();
        QiandaoTotalDay++;
        // Exact equality, so reaching day 30 triggers this once; later check-ins do not.
        if (QiandaoTotalDay == 30)
        {
            SetActivityFinishState(ActivityType.Qiandao);
        }
        SaveActivityData();
    }


    // 系统时间检测（检测系统时间异常的情况，包括暗改系统时间和离线时间过长或过短等情况）
    public void CheckChangeTime()
    {
        // Skipped while already flagged, so FreezeCount rises once per flagging.
        if (IsChangeTime == false)
        {
            //最小值
            min_time = TimeSynchMgr.GetInstance().GetTimeStamp(AppConst.MinTime);

            //最大值
            max_time = TimeSynchMgr.GetInstance().GetTimeStamp(AppConst.MaxTime);

            now_time = (uint) TimeSynchMgr.GetInstance().GetCurSecond();

            //临界点判断1
            if (now_time < min_time || now_time > max_time)
            {
                Debug.LogError("时间异常");
                IsChangeTime = true;
                FreezeCount++;
                SaveActivityData();
                return;
            }

            DateTime now = TimeSynchMgr.GetInstance().GetCurTime();
            //离线时间
            int TimeDif = (int)Math.Round((ISingleton<ActivityMgr>.instance.LastLoginTime - now).TotalSeconds);
            //临界点判断2
            if (TimeDif > 20 * 3600)
            {
                IsChangeTime = true;
                FreezeCount++;
                SaveActivityData();
            }
            //作弊时间判断
            else if (TimeDif < -20 * 3600)
            {
                Debug.LogError("时间异常-20");
                LastLoginTime = TimeSynchMgr.GetInstance().GetCurTime();
                //离线操作后强制封禁
                ChangeCount++;
                // Up to two such cases only warn and reset LastLoginTime. The third sets the
                // tamper flag.
                if (ChangeCount >= 3)
                {
                    IsChangeTime = true;
                    FreezeCount++;
                }
                TipsManager.GetInstance().LoadShowInfoTips("在线超时", DicDataManager.GetInstance().dic_Information[115].TEXT);
                SaveActivityData();
            }
        }
    }

    // 每日登录检测
    public void LoginCheck()
    {
        // When flagged, the streak and timestamp are left unchanged, but the data is still saved
        // below.
        if (ISingleton<ActivityMgr>.instance.IsChangeTime == false)
        {

            min_time = TimeSynchMgr.GetInstance().GetTimeStamp(AppConst.MinTime);
            max_time = TimeSynchMgr.GetInstance().GetTimeStamp(AppConst.MaxTime);

            //当前时间戳
            now_time = (uint) TimeSynchMgr.GetInstance().GetCurSecond();

            Debug.LogError("min  " + min_time + "   max  " + max_time + "   now  " + now_time);

            //app时间临界点判断
            if (now_time < min_time || now_time > max_time)
            {
                Debug.LogError("时间异常");
                ISingleton<ActivityMgr>.instance.IsChangeTime = true;
                ISingleton<ActivityMgr>.instance.FreezeCount += 1;
                SaveActivityData();
                return;
            }
                

            // LoginDay 0 means no login recorded yet, so the first call counts day one without
            // comparing times.
            if (ISingleton<ActivityMgr>.instance.LoginDay == 0)
            {
                ISingleton<ActivityMgr>.instance.LoginDay++;
            }
            else
            {
                //当前时间
                DateTime now = TimeSynchMgr.GetInstance().GetCurTime();
                //上次登录到本地时间差
                int TimeDif = (int)Math.Round((ISingleton<ActivityMgr>.instance.LastLoginTime - now).TotalSeconds);
                //系统时间异常检测
                if (TimeDif > 20 * 3600)
                {
                    Debug.LogError("时间异常20");
                    
                    ISingleton<ActivityMgr>.instance.IsChangeTime = true;
                    ISingleton<ActivityMgr>.instance.FreezeCount += 1;
                    SaveActivityData();
                    return;
                }

                // A calendar-day change, not a 24 h gap, advances the streak and resets TimeLevel
                // to 1. The streak is capped at 7: for example, a 7 stays 7.
                if (ISingleton<ActivityMgr>.instance.LastLoginTime.Year != now.Year ||
                    ISingleton<ActivityMgr>.instance.LastLoginTime.Month != now.Month ||
                    ISingleton<ActivityMgr>.instance.LastLoginTime.Day != now.Day)
                {
                    //刷新首充等级
                    ISingleton<ActivityMgr>.instance.TimeLevel = 1;
                    ISingleton<ActivityMgr>.instance.LoginDay++;
                    if (ISingleton<ActivityMgr>.instance.LoginDay > 7)
                    {
                        ISingleton<ActivityMgr>.instance.LoginDay = 7;
                    }
                }
            }
            ISingleton<ActivityMgr>.instance.LastLoginTime = TimeSynchMgr.GetInstance().GetCurTime();
        }
        SaveActivityData();
    }

    /// <每日登陆奖励获取  用于修改对应每天登陆奖励获取状态
    public void LoginGet(int day)
    {
        // day is 1-based (1..7). Claiming day 7 marks the login activity finished.
        LoginGetList[day - 1] = true;
        if (day == 7)
        {
            SetActivityFinishState(ActivityType.Login);
        }
        SaveActivityData();
    }

    /// <设置充值总数 用于更新充值总值和修改对应礼包可领取状态
    public void AddRecharge(int money)
    {
        RechargeTotal += money;
        // Whether the tamper flag is cleared depends on the amount: 6 clears it only when
        // FreezeCount is 1, 128 when it is at most 2, 648 always. FreezeCount itself is never
        // lowered.
        if (money == 6)
        {
            if (FreezeCount == 1)
            {
                ReviceChangeSystemTime();
            }

        }
        else if (money == 128)
        {
            if (FreezeCount <= 2)
                ReviceChangeSystemTime();
        }
        else if (money == 648)
        {
            ReviceChangeSystemTime();
        }
        SaveActivityData();
    }

    /// <充值奖励获取  用于修改对应奖励获取状态
    public void RechargeGet(int recharge)
    {
        // recharge is 1-based, up to the array length of 16.
        RechargeGetList[recharge - 1] = true;
        if (recharge == 16)
        {
        }
        else if (recharge == 12)
        {
            SetActivityFinishState(ActivityType.FirseRecharge);
        }
        SaveActivityData();
    }

    // 军衔礼包领取  将相应订单ID的奖励礼包设置为已领取
    public void JunxianGet(int junxian)
    {
        JunxianGetList[junxian - 1] = true;
        if (junxian == 10)
        {
            SetActivityFinishState(ActivityType.Junxian);
        }
        SaveActivityData();
    }
    
    //更改至下一档限时礼包至满足条件
    public void SetTimeLevel()
    {
        // Moves to the next tier, capped at 6, and restarts the timer for that tier.
        TimeLevel += 1;
        DurTime = 0f;
        //最大档位为第6档
        if (TimeLevel > 6)
        {
            TimeLevel = 6;
        }
        SaveActivityData();
    }

    //统计在线累计时间（系统时间修改判断）
    public void UpdateDurTime()
    {
        // Intended to run every frame. The value is not saved here, so it persists only when
        // another change triggers a save.
        DurTime += Time.deltaTime;
    }

    //更改金币累计消费
    public void AddCostTotal(int gold)
    {
        CostTotal += gold;
        SaveActivityData();
    }

    //领取截至档位的礼包
    public void SetCostGet(int cost)
    {
        // cost is 1-based, up to the array length of 13.
        CostGetList[cost - 1] = true;
        SaveActivityData();
    }

    // 刷新系统时间相关值
    public void ReviceChangeSystemTime()
    {
        // Also resets ChangeCount and LastLoginTime, so the next check starts fresh. It does not
        // save; its callers do.
        IsChangeTime = false;
        ChangeCount = 0;
        LastLoginTime = TimeSynchMgr.GetInstance().GetCurTime();
    }

    // 设置系统时间判断 当玩家有暗改时间的状况时，会自动刷新该状态，此处是手动设置
    public void SetChangeTime(bool state)
    {
        IsChangeTime = state;
        SaveActivityData();
    }

    //获取今日免费vip奖励(参考免费领取顺风耳功能)
    public void GetVipReward()
    {
        LastGetVip = TimeSynchMgr.GetInstance().GetCurSecond();
        SaveActivityData();
    }

    //设置玩家为vip(充值)
    public void SetVip()
    {
        IsVip = true;
        // Becoming VIP also adds 30 to the recharge total.
        RechargeTotal += 30;
        SaveActivityData();
        //恭喜您成为终生Vip
        ISingleton<CommonTip>.Instance().ShowTip(("恭喜您成为终身VIP"), TipType.PopTip, 1.5f);
        UIManager.Instance.SendMsg(WindowID.VipUI, WindowMsgID.SetVipSuccess, 0);
    }

    public void RegisterActivityNetFunc()
    {
        // Must be called before RequestExchangeActiveCode so its reply is dispatched.
        NetworkManager.Instance.Register(RespondExchangeActiveCode, CmdNumber.RespondExchangeActiveCodeCmd);
    }

    public void RequestExchangeActiveCode(string code)
    {
        RequestExchangeActiveCodeCmd requestMessage = new RequestExchangeActiveCodeCmd();
        requestMessage.code = code;

        NetworkManager.Instance.SendMessage(ProtoCmd.CmdNumber.RequestExchangeActiveCodeCmd, requestMessage);
    }
    public bool RespondExchangeActiveCode(Message msg)
    {
        RespondExchangeActiveCodeCmd resMessage = (RespondExchangeActiveCodeCmd)NetworkManager.Instance.AnalysisMessage(msg, typeof(RespondExchangeActiveCodeCmd));
        // Forwards the reward list to the code window and returns true for every reply.
        UIManager.Instance.SendMsg(WindowID.ActivityCode, WindowMsgID.GetCodeReward, resMessage.RewardList);
        return true;
    }
}
