/*
 * Singleton MonoBehaviour that owns the NetProcessor socket wrapper, turns outgoing protobuf
 * commands into Message objects and parses incoming ones, and runs the connection state machine
 * from Update. Connection callbacks only record a GameNetState and StateDoing pair through
 * SetNetState and raise a change flag. Every tenth frame, Update acts on that pair in
 * LateOnChangeNetState, polls the socket's connect timeout, handles offline modes, runs the resend
 * timer, dispatches received messages through processor.HandleMsg and checks the heartbeat during
 * gameplay. InitProcesser must run before Connect or Register, because both do nothing while
 * processor is null.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using ProtoCmd;
using System;


namespace FENVILIA.Manager
{
    public class NetworkManager : MonoBehaviour
    {
		/// <summary>
		/// Limit checked by UpdatingSendMsgFailed; with a value of 1, the first elapsed interval
		/// already reaches it.
		/// </summary>
		private const int TotalReSendFailCounts = 1;
		/// <summary>
		/// Seconds of real time between resend ticks, measured with Time.realtimeSinceStartup so
		/// the game's time scale does not affect it.
		/// </summary>
		private const float ReSendFailInterval = 0.1f;

		public NetProcessor processor;

        public NetHearbeat hearbeat;

        /// <summary>
        /// Records why the link is down. Update acts only on DisConenctByServer and SendMsgFail,
        /// and OnRecvAnyMsg resets this to None once gameplay traffic arrives.
        /// </summary>
        public OfflineType mOfflineType = OfflineType.None;

        public bool IsGoingSwitchToAccessServer = false;

        /// <summary>
        /// True while the link is treated as usable. Login, a successful platform or access
        /// connect, and any message received in gameplay set it. OnTimeout, SetOffline,
        /// OnDisConnectByServer and Connect clear it.
        /// </summary>
        private bool mIsConnectServer = false;

        private bool mIsReconnect = false;

        /// <summary>
        /// InitNetState creates a new cache, so each Connect starts with an empty one; the field is
        /// null until the first Connect.
        /// </summary>
        private SendMessageCache mSendMsgCache = null;

        private GameNetState mGameNetState = GameNetState.None;

        private StateDoing mDoingState = StateDoing.None ;

        /// <summary>
        /// Dirty flag set by SetNetState and cleared by Update, so LateOnChangeNetState runs once
        /// per change and not on every polled frame.
        /// </summary>
        private bool mHasChangedNetState = false;


        public static bool mOnRecvSdkInfoFlag = false;

        public SendMessageCache SendMsgCache
        {
            get { return mSendMsgCache; }
        }

        public enum GameNetState
        {
            None,
            ConnectPlatform,
            ConnectAccess,
            InGamePlay,
        }

        public enum StateDoing
        {
            None,
            Doing,
            Succ,
            Failed,
        }

        public bool IsStopLoadingFlag { get; set; }

        public bool IsAccountMultiLogin { get; set; }

        private static NetworkManager instance = null;

		/// <summary>
		/// First message whose send failed since the last successful send; OnSendMsgError keeps the
		/// earliest one and OnSendMsgSucc clears it.
		/// </summary>
		private Message mSendFailedMsg = null;
		/// <summary>
		/// True while Update keeps ticking UpdatingSendMsgFailed; it is started once the offline
		/// mode is SendMsgFail.
		/// </summary>
		private bool mIsInUpdateSendMsgFailed = false;
		private int mReSendFailCount = 0;
		private float mSendMsgFailedStartTime = 0.0f;		

		public bool IsConnectServer
		{
			get { return mIsConnectServer; }
		}

		public void ConnectServer()
		{
		}

        /// <summary>
        /// Marks the link usable and goes straight to InGamePlay. Because SetNetState raises the
        /// change flag, the next polled Update restarts heartbeat timing through
        /// LateOnChangeNetState.
        /// </summary>
        public void Login()
        {
            mIsConnectServer = true;
            SetNetState(GameNetState.InGamePlay, StateDoing.Succ);

            SendPing();
        }

        /// <summary>
        /// Resets the state machine and replaces the send cache; only Connect calls it, before it
        /// records the new platform connect attempt.
        /// </summary>
        private void InitNetState()
        {
            mGameNetState = GameNetState.None;
            mDoingState = StateDoing.None;
            mHasChangedNetState = false;
            IsGoingSwitchToAccessServer = false;
            mIsReconnect = false;
            mSendMsgCache = new SendMessageCache();
        }

        /// <summary>
        /// Only records the pair and raises the flag, so the reaction runs later on Update's
        /// schedule rather than inside the caller.
        /// </summary>
        public void SetNetState(GameNetState netState, StateDoing doingState)
        {
            mGameNetState = netState;
            mDoingState = doingState;
            mHasChangedNetState = true;
        }

        /// <summary>
        /// Sends logout and tears down the socket thread through OnLogout when the application
        /// exits.
        /// </summary>
        void OnApplicationQuit()
        {
            OnLogout();
        }

		/// <summary>
		/// Sets the static instance so Instance returns this object, and keeps the object across
		/// scene loads. Also builds the heartbeat with the timeout and break callbacks; the
		/// processor is created later, by InitProcesser.
		/// </summary>
		void Awake()
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
            hearbeat = new NetHearbeat(OnTimeoutCallBack, OnBreakNetCallBack);
        }

        /// <summary>
        /// Does nothing until the link is marked connected.
        /// </summary>
        void CheckRechargeOrder()
        {
            if (mIsConnectServer == false)
                return;
            ISingleton<RechargeMgr>.Instance().CheckOrder();
        }

        /// <summary>
        /// Binds the command numbers this class handles and lets other managers register theirs. It
        /// must run after processor exists, because Register ignores calls while processor is null.
        /// </summary>
        void RegisterPreFuncs()
        {
            //注册一个空的命令号，防止monodevelop自动优化删除类
            Register(new ParseCommand(OnClientNone), ProtoCmd.CmdNumber.ClientCmdNone);


            Register(new ParseCommand(OnRecvPingRepsoned), ProtoCmd.CmdNumber.RespondPingCmd);
            Register(new ParseCommand(OnRecvLoginCallBack), ProtoCmd.CmdNumber.RespondLoginCmd);
            Register(new ParseCommand(OnRecvRechargeOrder), ProtoCmd.CmdNumber.RespondRechargeOrderCmd);
            ISingleton<RechargeMgr>.Instance().RegisterRechargeNetFunc();
            ISingleton<ActivityMgr>.Instance().RegisterActivityNetFunc();

            ISingleton<GameDataMgr>.Instance().Init();
        }

        public void InitProcesser()
        {
            //若已经有链接  先注销掉原来的链接
            if (processor != null && processor.socket != null)
            {
                processor.socket.DestoryThread();
            }
            else
            {
                UnityEngine.Debug.Log("没有sokect");
            }

            // Handlers are registered on the processor itself, so a new processor needs all of
            // them registered again, which the next two calls do.
            processor = new NetProcessor(OnConnPlatServerSucc, OnConnPlatServerFail);
            RegisterPreFuncs();
            ISingleton<PreLoginNetwork>.Instance().RegisterNetFunc();
        }

		/// <summary>
		/// If no Awake has set the instance yet, Util.AddManager creates the manager.
		/// </summary>
		static public NetworkManager Instance
		{
			get
			{
				if (instance == null)
                {
                    instance = Util.AddManager<NetworkManager>();
				}
				
				return instance;
			}
		}

        /// <summary>
        /// Does nothing until InitProcesser has created a processor. Otherwise it clears state,
        /// marks the platform connect as in progress and starts it with AppConst's address; the
        /// result arrives through OnConnPlatServerSucc or OnConnPlatServerFail.
        /// </summary>
        public void Connect()
        {
            if(processor != null)
            {
                InitNetState();
                mIsConnectServer = false;
                SetNetState(GameNetState.ConnectPlatform, StateDoing.Doing);
                processor.ConnectPlatformServer(AppConst.ip, AppConst.port);
            }
        }
        //重连
        public bool ParseReconnectKey(Message msg)
        {
            return true;
        }

        public void SetIsReconnect(bool isReconect)
        {
            mIsReconnect = isReconect;
        }

        public bool OnReconnCallBack(Message msg)
        {
            return true;
        }

        /// <summary>
        /// Flushes the messages held by the processor and by the send cache, clears the offline
        /// mode, returns to InGamePlay and restarts heartbeat timing.
        /// </summary>
        void OnReconnectSuccess()
        {
            processor.PopNoSendMsg();
            SendMsgCache.SendQueueMsg();
            mOfflineType = OfflineType.None;
            SetNetState(GameNetState.InGamePlay,StateDoing.Doing);
            RecordHearbeat(true);
        }

        void OnReconnectFail()
        {//暂时不需要做处理
            
        }

        /// <summary>
        /// Stops heartbeat checking and the socket thread and marks the link down. Unlike
        /// DestroyThread, it keeps the processor object, so its registered handlers remain.
        /// </summary>
        void OnTimeout()
        {
            RecordHearbeat(false);
			if(processor != null)
			{
				processor.socket.DestoryThread ();
			}
            mIsConnectServer = false;
        }

        void OnOffline()
        {
        }

        /// <summary>
        /// Sends through Instance, which is this same object once Awake has run.
        /// </summary>
        public void SendPing()
        {
            RequestPingCmd pingCmd = new RequestPingCmd();
            pingCmd.Desc = "ping";
            Instance.SendMessage(CmdNumber.RequestPingCmd, pingCmd);

        }
        bool OnRecvPingRepsoned(Message msg)
        {
            // The reply is only parsed here, which also logs it when allowed; the heartbeat is
            // notified of ping replies in OnRecvAnyMsg.
            RespondPingCmd retPingcmd = (RespondPingCmd)Instance.AnalysisMessage(msg, typeof(RespondPingCmd));
            return true;

        }

        bool OnRecvLoginCallBack(Message msg)
        {
            RespondLoginCmd loginRes = (RespondLoginCmd)Instance.AnalysisMessage(msg, typeof(RespondLoginCmd));
            UnityEngine.Debug.LogError("code "+loginRes.Code+"  AccountId " + loginRes.AccountId);
            // After logging the login result, asks GameDataMgr to request the server money.
            ISingleton<GameDataMgr>.Instance().OnReqServerMoney();
            return true;
        }

        bool OnRecvRechargeOrder(Message msg)
        {
            RespondRechargeOrderCmd cmdRes = (RespondRechargeOrderCmd)Instance.AnalysisMessage(msg, typeof(RespondRechargeOrderCmd));
            UnityEngine.Debug.LogError("OrderId " + cmdRes.OrderId);
            return true;
        }

        public void OnRecvServerPingBack()
        {
            if (hearbeat != null)
            {
                hearbeat.OnRecvServerPingBack();
            }
        }

        public bool OnClientNone(Message msg)
        {
            return true;
        }

        public bool OnSdkInfo(Message msg)
        {
            return true;

        }
		/// <summary>
		/// Serializes the command with protobuf-net into bytes and wraps them with the command
		/// number. A null cmd gives a Message with null data, so commands without a body can be
		/// sent. The JSON log line is written first, only for command numbers Util allows.
		/// </summary>
		public void SendMessage(ProtoCmd.CmdNumber cmdnumber , IExtensible cmd)
		{
            if (Util.CheckCanLogContent(cmdnumber))
            {
                Util.LogNetContent(cmdnumber + ":" + JsonFx.Json.JsonWriter.Serialize(cmd), true);
            }
            
            byte[] data = null;

            if(cmd != null)
            {
			    MemoryStream stream = new MemoryStream();
			
			    Serializer.Serialize(stream, cmd);
                data = NetTools.MemoryStreamToBytes(stream,0);
            }

            Message msg = new Message(cmdnumber,data);
            
            SendMsg(msg);
		}

        /// <summary>
        /// A failed send is recorded for resending. CheckMsgNeedCache returns false for every
        /// command, so nothing enters the send cache here. With no processor, the message is
        /// dropped without notice.
        /// </summary>
        void SendMsg(Message sendmsg)
        {
            if(processor != null)
            {
                bool bRet = processor.Send(sendmsg);
                if(!bRet)
                {
                    OnSendMsgError(sendmsg);
                    if(CheckMsgNeedCache(sendmsg.msgkey))
                    {
                        mSendMsgCache.PushNoSendedMsg(sendmsg);
                    }
                }
                else
                {
                    OnSendMsgSucc(sendmsg);
                }
            }
        }

        /// <summary>
        /// Builds a Message the same way SendMessage does, but puts it straight into the send cache
        /// without sending it. SendQueueMsg in OnReconnectSuccess handles the cache later.
        /// </summary>
        public void TestPushSceneLoadedMsg(ProtoCmd.CmdNumber cmdnumber, IExtensible cmd)
        {

            byte[] data = null;

            if (cmd != null)
            {
                MemoryStream stream = new MemoryStream();

                Serializer.Serialize(stream, cmd);
                data = NetTools.MemoryStreamToBytes(stream, 0);
            }

            Message msg = new Message(cmdnumber, data);

            mSendMsgCache.PushNoSendedMsg(msg);
        }
		
        bool CheckMsgNeedCache(ProtoCmd.CmdNumber cmdNumber)
        {
            return false;
        }

		/// <summary>
		/// Ends the resend loop and forgets the failed message; OnRecvAnyMsg calls it when traffic
		/// resumes after a SendMsgFail offline.
		/// </summary>
		void ClearSendMsgFailed()
		{
			mSendFailedMsg = null;
			mIsInUpdateSendMsgFailed = false;
			mReSendFailCount = 0;
		}

        void OnSendMsgError(Message msg)
        {
			// Keeps only the first failure, so later failures do not replace the message that a
			// resend would use.
			if(mSendFailedMsg == null)
			{
				mSendFailedMsg = msg;
			}

           
        }

        void OnSendMsgSucc(Message msg)
        {
			mSendFailedMsg = null;
        }
		
		/// <summary>
		/// Deserializes the message body into the given runtime type with protobuf-net's default
		/// model, then logs it as JSON if allowed; callers cast the result.
		/// </summary>
		public object AnalysisMessage(Message msg , Type type)
		{
			MemoryStream stream = new MemoryStream(msg.msgData);
			object resobj = ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(stream , null , type);

            if (Util.CheckCanLogContent(msg.msgkey))
            {
                Util.LogNetContent(Proto2Json.ConvertProto2JsonString(msg, type), false);
            }

            return resobj;
		}

        /// <summary>
        /// Generic form of the method above; the cast to T happens here.
        /// </summary>
        public T AnalysisMessage<T>(Message msg)
        {
            MemoryStream stream = new MemoryStream(msg.msgData);
            T resobj = (T)ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(stream, null, typeof(T));
           

            if (Util.CheckCanLogContent(msg.msgkey))
            {
                Util.LogNetContent(Proto2Json.ConvertProto2JsonString(msg, typeof(T)), false);
            }
            return resobj;
        }

		/// <summary>
		/// A call made while processor is null is lost, and each new processor from InitProcesser
		/// needs its handlers registered again.
		/// </summary>
		public void Register(ParseCommand parsefun , CmdNumber cmdno)
		{
			if(processor != null)
			{
				processor.RegParseFun(parsefun , cmdno);
			}
		}

        /// <summary>
        /// Acts on the last recorded pair. Platform success or failure sets the connected flag, and
        /// access success starts heartbeat timing and the access login unless reconnecting.
        /// InGamePlay restarts heartbeat timing, and Doing states need no action.
        /// </summary>
        void LateOnChangeNetState()  // 提供给Update 轮询实时
        {
            if (mGameNetState == GameNetState.ConnectPlatform)
            {
                if (mDoingState == StateDoing.Doing)
                {
                    
                }
                else if (mDoingState == NetworkManager.StateDoing.Succ)
                {
                    mIsConnectServer = true;
                }
                else if (mDoingState == NetworkManager.StateDoing.Failed)
                {
                    mIsConnectServer = false;
                    UnityEngine.Debug.LogError("平台服连接失败");
                }

            }
            else if (mGameNetState == NetworkManager.GameNetState.ConnectAccess)
            {
                if (mDoingState == NetworkManager.StateDoing.Doing)
                {
                    
                }
                else if (mDoingState == NetworkManager.StateDoing.Succ)
                {
                    mIsConnectServer = true;
                    if (true == mIsReconnect)
                    {
                    }
                    else
                    {
                        // 记录心跳计时，开始心跳发送
                        RecordHearbeat(true);
                        SendLoginAccess();

                    }
                }
                else if (mDoingState == NetworkManager.StateDoing.Failed)
                {
                }
            }
            else if (mGameNetState == NetworkManager.GameNetState.InGamePlay)
            {
                RecordHearbeat(true);
            }
        }

		/// <summary>
		/// Each tick waits ReSendFailInterval seconds. With TotalReSendFailCounts at 1, the first
		/// elapsed 0.1 s raises the count from 0 to 1, which meets the limit. That stops the loop
		/// and resets the state machine to None, so the branch that resends is not reached.
		/// </summary>
		void UpdatingSendMsgFailed()
		{
			if(Time.realtimeSinceStartup - mSendMsgFailedStartTime >= ReSendFailInterval)
			{
				mReSendFailCount++;
				mSendMsgFailedStartTime = Time.realtimeSinceStartup;
				
				if(mReSendFailCount >= TotalReSendFailCounts)
				{
					mIsInUpdateSendMsgFailed = false;
					OnSendMsgConenctFailed();
				}
				else
				{
					if(mSendFailedMsg != null)
					{
						SendMsg(mSendFailedMsg);
					}
				}
			}
		}

        /// <summary>
        /// Clears the state pair to None, which stops the heartbeat check in Update; the ping and
        /// send failure handlers below do the same.
        /// </summary>
        void OnNetsocketConnectFailed()
        {
            mGameNetState = GameNetState.None;
            mDoingState = StateDoing.None;
        }

        void OnPingConnectFailed()
        {
            mGameNetState = GameNetState.None;
            mDoingState = StateDoing.None;
        }

        void OnSendMsgConenctFailed()
        {
            mGameNetState = GameNetState.None;
            mDoingState = StateDoing.None;
        }

        public void SetInGameplay()
        {
            mGameNetState = GameNetState.InGamePlay;
        }

        /// <summary>
        /// All work runs only on every tenth frame, so at 60 fps, state changes, timeouts and
        /// incoming messages are handled about six times a second.
        /// </summary>
        void Update()
        {
            if (Time.frameCount % 10 != 0)
            {
                return;
            }
            if (mHasChangedNetState)
            {
                LateOnChangeNetState();
                mHasChangedNetState = false;
            }

            if(processor != null && processor.socket != null)
            {
                processor.socket.CheckConnTimeout();
            }

            // While disconnected, a server disconnect resets the state machine. A send failure
            // starts the resend timer only once, because mIsInUpdateSendMsgFailed keeps it from
            // restarting on each polled frame.
            if(mIsConnectServer == false)
            {
                if(mOfflineType == OfflineType.DisConenctByServer)
                {
                    OnNetsocketConnectFailed();
                }
                else if(mOfflineType == OfflineType.SendMsgFail && !mIsInUpdateSendMsgFailed)
                {
                    mIsInUpdateSendMsgFailed = true;
                    mSendMsgFailedStartTime = Time.realtimeSinceStartup;
                }
                
                // Since 2000 is a multiple of 10, this check passes on every 2000th frame, about
                // 33 seconds at 60 fps, and only when Util reports a network.
                if(mOfflineType == OfflineType.DisConenctByServer || mOfflineType == OfflineType.SendMsgFail)
                {
                    //检测重连间隔
                    if (Time.frameCount % 2000 == 0 && Util.IsNetwork())
                    {
                        //重连平台服
                        ConnectServer();
                    }
                }
            }

			if(mIsInUpdateSendMsgFailed)
			{
				UpdatingSendMsgFailed();
			}
            // 网络消息处理 
			if(processor != null)
			{
				processor.HandleMsg();
			}

			//心跳发送
			if(hearbeat != null && mGameNetState == GameNetState.InGamePlay)
			{
				hearbeat.Check();
			}
        }

        /// <summary>
        /// Turns heartbeat checking on or off. Turning it on also resets the heartbeat's data, and
        /// in both cases the last ping time is set to now, so timeouts count from this call.
        /// </summary>
        public void RecordHearbeat(bool brecord)
        {
            if (hearbeat != null)
            {
                hearbeat.BCheck = brecord;
                if (brecord == true)
                {
                    hearbeat.ResetData();
                }


                ResetHearBeat();
            }
        }

        /// <summary>
        /// Relies on hearbeat having been created, which Awake does.
        /// </summary>
        public void ResetHearBeat()
        {
            hearbeat.SetLastPintTime(Time.realtimeSinceStartup);
        }

        /// <summary>
        /// Heartbeat timeout: tears down the socket thread and marks the link down, then resets the
        /// state pair to None, which also stops heartbeat checks.
        /// </summary>
        void OnTimeoutCallBack()
        {
            UnityEngine.Debug.LogError("网络 超时处理");
            OnTimeout();
            OnPingConnectFailed();
        }


        void OnBreakNetCallBack()
        {
            UnityEngine.Debug.LogError("网络 断线处理");
        }

        void OnDestroy()
        {
        }

        /// <summary>
        /// Sends the logout command before the socket thread is torn down, and clears the offline
        /// mode so Update starts no reconnect handling.
        /// </summary>
        public void OnLogout()
        {
            mOfflineType = OfflineType.None;
            SendLogoutCmd();
            DestroyThread();
        }
        //注销
        void SendLogoutCmd()
        {
        }
		

        /// <summary>
        /// Unlike OnTimeout, this drops the processor, so sending, Register and Connect do nothing
        /// until InitProcesser runs again.
        /// </summary>
        void DestroyThread()
        {
            if (processor != null)
            {
                processor.socket.DestoryThread();
            }
            processor = null;
        }
        /// <summary>
        /// The result is only recorded; the next polled Update acts on it in LateOnChangeNetState.
        /// </summary>
        public void OnConnAccessServerSucc()
        {
            SetNetState(GameNetState.ConnectAccess, StateDoing.Succ);
        }


        public void OnConnAccessServerFail()
        {
            SetNetState(GameNetState.ConnectAccess, StateDoing.Failed);
        }

        /// <summary>
        /// True for any offline mode except None.
        /// </summary>
        public bool CheckIsOffLine() 
        {
            return !(mOfflineType == OfflineType.None);
        }

        void SendLoginAccess()
        {
        }

        void OnConnPlatServerSucc()
        {
            SetNetState(GameNetState.ConnectPlatform, StateDoing.Succ);
        }


        void OnConnPlatServerFail()
        {
            SetNetState(GameNetState.ConnectPlatform, StateDoing.Failed);
        }

        public void CheckBackPackMsg(uint msgId)
        {
        }

		public bool IsCanLockMsgLocked 
		{
			get; 
			private set;
		}

		public void SetOnMsgLocked() 
		{
		
		}

		public void ReleaseMsgLock() 
		{
		
		}

        /// <summary>
        /// Marks the link down and records why; Update acts on the reason on its next polled frame.
        /// </summary>
        public void SetOffline(OfflineType offlineType)
        {
            UnityEngine.Debug.LogError("set ofline = " + offlineType);
            mIsConnectServer = false;
            mOfflineType = offlineType;
        }

        /// <summary>
        /// Only clears the connected flag and leaves mOfflineType as it was.
        /// </summary>
        public void OnDisConnectByServer()
        {
            mIsConnectServer = false;
        }

        /// <summary>
        /// Called for each received command and does nothing outside InGamePlay. In gameplay, any
        /// message shows the link works: it ends a send-failure retry, restores the connected flag,
        /// clears the offline mode and, for a ping reply, notifies the heartbeat.
        /// </summary>
        public void OnRecvAnyMsg(ProtoCmd.CmdNumber cmdNumber)
        {
            if (mGameNetState != GameNetState.InGamePlay)
            {
                return;
            }

            if (mIsConnectServer == false)
            {
                if (mOfflineType == OfflineType.SendMsgFail)
                {
                    ClearSendMsgFailed();
                }

                mIsConnectServer = true;
                UnityEngine.Debug.LogError("Set OfflineType to None.");
            }

            mOfflineType = OfflineType.None;

            

            if (cmdNumber == CmdNumber.RespondPingCmd)
            {            
                OnRecvServerPingBack();
            }
        }
    }

}
