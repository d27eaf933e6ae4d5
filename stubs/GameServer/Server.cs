// Stand-in for the game's server (outside code, not rebuilt here): a TCP server on 127.0.0.1 that speaks the
// frame format of NetTools and answers each request with its respond message. It sends RespondLoginCmd when a
// client connects, answers pings (unless AnswerPings is off), exchanges the activity codes it knows for their
// rewards (any other code: error code 1, no rewards) and answers every recharge order as unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PCustomDataType;
using ProtoBuf;
using ProtoCmd;

namespace GameServer
{
    public class Server
    {
        /// <summary>The activity codes the server knows, with their rewards (item id, count).</summary>
        public static readonly Dictionary<string, uint[][]> ActiveCodes = new Dictionary<string, uint[][]>
        {
            { "SANGUO888", new[] { new uint[] { 2, 100 }, new uint[] { 1001, 5 } } },
        };

        public const int UnknownCodeError = 1;

        /// <summary>When false, pings get no answer (for the heartbeat timeout).</summary>
        public volatile bool AnswerPings = true;

        private readonly TcpListener mListener;
        private readonly List<TcpClient> mClients = new List<TcpClient>();

        /// <summary>Listens on 127.0.0.1:port (0 picks a free port, see Port).</summary>
        public Server(int port)
        {
            mListener = new TcpListener(IPAddress.Loopback, port);
            mListener.Start();
            Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
            Thread thread = new Thread(Accept);
            thread.IsBackground = true;
            thread.Start();
        }

        public int Port { get; private set; }

        /// <summary>Closes every client link (a disconnect by the server).</summary>
        public void DropClients()
        {
            lock (mClients)
            {
                foreach (TcpClient client in mClients)
                {
                    client.Close();
                }
                mClients.Clear();
            }
        }

        public void Stop()
        {
            mListener.Stop();
            DropClients();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = mListener.AcceptTcpClient();
                    lock (mClients)
                    {
                        mClients.Add(client);
                    }
                    Thread thread = new Thread(() => Serve(client));
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                Send(stream, CmdNumber.RespondLoginCmd, new RespondLoginCmd { AccountId = 1, Code = 0 });
                while (true)
                {
                    Message msg = NetTools.ReadFrame(stream);
                    switch (msg.msgkey)
                    {
                        case CmdNumber.RequestPingCmd:
                            if (AnswerPings)
                            {
                                Send(stream, CmdNumber.RespondPingCmd, new RespondPingCmd());
                            }
                            break;
                        case CmdNumber.RequestExchangeActiveCodeCmd:
                            Send(stream, CmdNumber.RespondExchangeActiveCodeCmd, Exchange(Read<RequestExchangeActiveCodeCmd>(msg).code));
                            break;
                        case CmdNumber.RequestRechargeOrderCmd:
                            Send(stream, CmdNumber.RespondRechargeOrderCmd, new RespondRechargeOrderCmd { OrderId = "order-1", Paid = false });
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // The client left or was dropped.
            }
            client.Close();
        }

        private static RespondExchangeActiveCodeCmd Exchange(string code)
        {
            RespondExchangeActiveCodeCmd res = new RespondExchangeActiveCodeCmd();
            uint[][] rewards;
            if (code == null || !ActiveCodes.TryGetValue(code, out rewards))
            {
                res.Code = UnknownCodeError;
                return res;
            }
            foreach (uint[] reward in rewards)
            {
                res.RewardList.Add(new RewardInfo { id = reward[0], num = (int)reward[1] });
            }
            return res;
        }

        private static T Read<T>(Message msg)
        {
            return Serializer.Deserialize<T>(new MemoryStream(msg.msgData));
        }

        private static void Send(Stream stream, CmdNumber cmd, IExtensible body)
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, body);
            NetTools.WriteFrame(stream, new Message(cmd, ms.ToArray()));
        }
    }
}
