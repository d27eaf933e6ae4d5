/*
 * Runs the network manager against an in-process GameServer.Server on a loopback port. It checks
 * the outcome through the connection flags, the private net state and Unity's log. The constructor
 * resets the player loop, makes frame exceptions throw and subscribes to the log. Dispose undoes
 * both, stops the server and logs out when a processor exists, since one NetworkManager instance
 * is shared by every test. RunUntil alternates frames with short real sleeps so the socket threads
 * can deliver.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using FENVILIA.Manager;
using PCustomDataType;
using ProtoCmd;
using UnityEngine;
using Xunit;

public class NetworkTests : IDisposable
{
    private readonly List<string> mLogs = new List<string>();
    private GameServer.Server mServer;

    public NetworkTests()
    {
        PlayerLoop.Reset();
        // Exceptions raised during frames fail the test instead of only being logged; Dispose
        // turns this off again.
        PlayerLoop.ThrowExceptions = true;
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        PlayerLoop.ThrowExceptions = false;
        if (mServer != null)
        {
            mServer.Stop();
        }
        if (NetworkManager.Instance.processor != null)
        {
            NetworkManager.Instance.OnLogout();
        }
    }

    private void OnLog(string text, string stackTrace, LogType type)
    {
        // Reads and writes share one lock, so a check never walks the list while it grows.
        lock (mLogs)
        {
            mLogs.Add(text);
        }
    }

    private bool Logged(string text)
    {
        lock (mLogs)
        {
            return mLogs.Exists(l => l.Contains(text));
        }
    }

    private int LogCount(string text)
    {
        lock (mLogs)
        {
            return mLogs.FindAll(l => l.Contains(text)).Count;
        }
    }

    /// <summary>Runs frames (with a short real pause each, for the socket threads) until cond holds, at most maxFrames.</summary>
    private static bool RunUntil(Func<bool> cond, int maxFrames)
    {
        // The condition is checked before every frame, so one that already holds costs no frame.
        // The last call reports its state after maxFrames, for the caller to assert.
        for (int i = 0; i < maxFrames && !cond(); i++)
        {
            PlayerLoop.Frame();
            Thread.Sleep(2);
        }
        return cond();
    }

    /// <summary>Starts the stand-in on a free loopback port and connects as the game's start does.</summary>
    private NetworkManager Connect()
    {
        // Port 0 lets the OS pick a free port, read back through mServer.Port. The ip and port are
        // set before Connect so it dials this server.
        mServer = new GameServer.Server(0);
        AppConst.ip = "127.0.0.1";
        AppConst.port = mServer.Port;
        NetworkManager net = NetworkManager.Instance;
        // A non-null processor is what tells Dispose to log out.
        net.InitProcesser();
        net.Connect();
        Assert.True(RunUntil(() => net.IsConnectServer, 150));
        return net;
    }

    private static NetworkManager.GameNetState NetState(NetworkManager net)
    {
        // The field is read by name. If it is renamed, GetField returns null and GetValue throws.
        return (NetworkManager.GameNetState)typeof(NetworkManager).GetField("mGameNetState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(net);
    }

    [Fact]
    public void ConnectLoginPingAndServerDisconnectDropsToOffline()
    {
        NetworkManager net = Connect();
        Assert.True(RunUntil(() => Logged("AccountId 1"), 150));

        net.Login();
        // 20 s of game time: the heartbeat pings every 5 s and the answers keep the link.
        float start = Time.realtimeSinceStartup;
        RunUntil(() => Time.realtimeSinceStartup - start > 20f, 700);
        Assert.True(net.IsConnectServer);
        Assert.Equal(NetworkManager.GameNetState.InGamePlay, NetState(net));
        // At one ping every 5 s, 20 s gives at least four answers.
        Assert.True(LogCount("[net recv] RespondPingCmd") >= 4);

        mServer.DropClients();
        Assert.True(RunUntil(() => NetState(net) == NetworkManager.GameNetState.None, 100));
        Assert.False(net.IsConnectServer);
        Assert.Equal(OfflineType.DisConenctByServer, net.mOfflineType);
    }

    /// <summary>Stands in for the code window's script (the game has none: it opens as a blank placeholder).</summary>
    private class CodeWindowProbe : UIWndBase
    {
        public List<RewardInfo> Rewards;

        public override void OnMsg(WindowMsgID msgId, object param)
        {
            if (msgId == WindowMsgID.GetCodeReward)
            {
                // The reward list arrives as the message param and is kept for the assert.
                Rewards = (List<RewardInfo>)param;
            }
        }
    }

    [Fact]
    public void ActivityCodeExchangeHandsTheRewardListToTheCodeWindow()
    {
        TestGame.NewGame();
        Connect();
        UIManager.Instance.ShowWindow(WindowID.ActivityCode);
        CodeWindowProbe window = UIManager.Instance.CurShowWnd.gameObject.AddComponent<CodeWindowProbe>();
        // The open-window entry is replaced by the probe so messages sent to ActivityCode reach
        // it.
        var open = (Dictionary<WindowID, UIWndBase>)typeof(UIManager).GetField("openWindows", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UIManager.Instance);
        open[WindowID.ActivityCode] = window;

        ISingleton<ActivityMgr>.Instance().RequestExchangeActiveCode("SANGUO888");

        Assert.True(RunUntil(() => window.Rewards != null, 150));
        // Rewards render as id x num: 100 of id 2 and 5 of id 1001.
        Assert.Equal(new[] { "2x100", "1001x5" }, window.Rewards.ConvertAll(r => r.id + "x" + r.num).ToArray());
        window.Close();
    }

    [Fact]
    public void HeartbeatTimesOutAfterFifteenSecondsWithoutPingAnswers()
    {
        NetworkManager net = Connect();
        mServer.AnswerPings = false;
        net.Login();
        PlayerLoop.Run(10);
        float start = Time.realtimeSinceStartup;

        // One second before NetHearbeat.TimeOut without answers, the link is still up although the
        // drop handling is logged. The timeout handling and state None follow within 60 more
        // frames.
        RunUntil(() => Time.realtimeSinceStartup - start > NetHearbeat.TimeOut - 1f, 600);
        Assert.True(net.IsConnectServer);
        Assert.True(Logged("网络 断线处理"));

        Assert.True(RunUntil(() => !net.IsConnectServer, 60));
        Assert.True(Logged("网络 超时处理"));
        Assert.Equal(NetworkManager.GameNetState.None, NetState(net));
    }

    [Fact]
    public void FailedSendGivesUpWithoutResendingWithinTheBudget()
    {
        NetworkManager net = NetworkManager.Instance;
        net.InitProcesser();
        // Not connected: the login ping cannot be sent.
        net.Login();
        PlayerLoop.Run(100);

        // A single log in 100 frames shows the failed send was not retried.
        Assert.Equal(1, LogCount("set ofline = SendMsgFail"));
        Assert.Equal(OfflineType.SendMsgFail, net.mOfflineType);
        Assert.False(net.IsConnectServer);
        Assert.Equal(NetworkManager.GameNetState.None, NetState(net));
    }

    [Fact]
    public void AMessageInPlayClearsTheOfflineStateButNotOutsidePlay()
    {
        NetworkManager net = NetworkManager.Instance;
        net.SetOffline(OfflineType.DisConenctByServer);
        // Before SetInGameplay, a ping answer leaves the offline state as it is. In play, any
        // message, here an exchange answer, clears it.
        net.OnRecvAnyMsg(CmdNumber.RespondPingCmd);
        Assert.True(net.CheckIsOffLine());
        Assert.False(net.IsConnectServer);

        net.SetInGameplay();
        net.SetOffline(OfflineType.SendMsgFail);
        net.OnRecvAnyMsg(CmdNumber.RespondExchangeActiveCodeCmd);
        Assert.False(net.CheckIsOffLine());
        Assert.True(net.IsConnectServer);
    }

    [Fact]
    public void RechargeOrderCheckAnswersUnpaidAndCreditsNothing()
    {
        TestGame.NewGame();
        GameDataMgr purse = ISingleton<GameDataMgr>.Instance();
        int gold = purse.Gold;
        int coin = purse.Coin;
        int total = ISingleton<ActivityMgr>.Instance().RechargeTotal;
        NetworkManager net = Connect();

        // The order check is answered unpaid for order-1, so gold, coin and the recharge total
        // stay as read before connecting.
        ISingleton<RechargeMgr>.Instance().CheckOrder();

        Assert.True(RunUntil(() => Logged("订单未支付 order-1"), 150));
        Assert.True(Logged("OrderId order-1"));
        Assert.Equal(gold, purse.Gold);
        Assert.Equal(coin, purse.Coin);
        Assert.Equal(total, ISingleton<ActivityMgr>.Instance().RechargeTotal);
    }

    [Fact]
    public void ReconnectOverlayShowsTheSpinnerAfterThreeSecondsAndReconnectsEightLater()
    {
        GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/ReconnectUI"));
        ReconnectUI ui = go.GetComponent<ReconnectUI>();
        ui.Visiable = true;
        ui.ChangeShowState(UiConnectingState.Ready);

        // The spinner appears between frames 80 and 100. The state moves to reconnecting between
        // frames 300 and 360 and keeps the spinner, and Over hides both the spinner and the
        // object.
        PlayerLoop.Run(80);
        Assert.Equal(UiConnectingState.Ready, ui.m_State);
        Assert.False(ui.SpriteMum.activeSelf);

        PlayerLoop.Run(20);
        Assert.Equal(UiConnectingState.ShowUI, ui.m_State);
        Assert.True(ui.SpriteBg.activeSelf && ui.SpriteMum.activeSelf);
        Assert.NotEqual(0f, ui.SpriteMum.transform.eulerAngles.z);

        PlayerLoop.Run(200);
        Assert.Equal(UiConnectingState.ShowUI, ui.m_State);
        PlayerLoop.Run(60);
        Assert.Equal(UiConnectingState.ToReconnect, ui.m_State);
        Assert.True(ui.SpriteMum.activeSelf);

        ui.ChangeShowState(UiConnectingState.Over);
        Assert.False(ui.SpriteMum.activeSelf);
        Assert.False(go.activeSelf);
    }
}
