/*
 * Keeps one TCP connection to the game server, cuts the incoming byte stream into length-prefixed
 * packets for the caller to dequeue, and sends serialised messages under a rate limit. Receiving
 * is a chain of asynchronous socket callbacks: ConnectCallBack starts beginRecvPacket, and each
 * recvPacketBack parses what it can and then calls beginRecvPacket again. Update must be called
 * every frame: it shows notices for failures that the callbacks recorded in iDis, sends
 * heartbeats, and drives the reconnect state machine held in m_eConnectingStep. Activate, called
 * once the client is online, turns on heartbeats and auto-reconnect, and Deactivate turns
 * reconnecting off.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using App.Tiles;
using B;
using Catalog;
using L;
using Localization;
using log4net;
using Network.Messages;
using Platform;
using Session;
using UnityEngine;

namespace Flags
{
    //消息连接对象,
    public sealed class ServerConnection
    {
        public int PendingMessageCount()
        {
            return m_kRecvPacketQueue.A();
        }

        public Packet DequeueMessage()
        {
            return m_kRecvPacketQueue.a();
        }

        /// <summary>
        /// Stores the pair keyed by the response id and sets the request's counter to 0; a repeated
        /// registration only logs at debug level and then overwrites the entry.
        /// </summary>
        public void RegisterIdMapping(ushort requestId, ushort responseId)
        {
            if (m_RegPacketList.ContainsKey(responseId))
            {
                logger.DebugFormat(StringTable.GetString1698(), new object[0]);
            }

            m_RegPacketList[responseId] = requestId;
            m_MsgResendTimeCount[requestId] = 0;
        }

        /// <summary>
        /// Unknown request ids are ignored, so no counter is ever created here.
        /// </summary>
        public void ResetCounter(ushort requestId)
        {
            if (m_MsgResendTimeCount.ContainsKey(requestId))
            {
                m_MsgResendTimeCount[requestId] = 0;
            }
        }

        public bool IsConnected()
        {
            return clientSocket != null && clientSocket.Connected;
        }

        // 连接服务器
        public void Connect(string ip, int port)
        {
            // Returns at once if a socket is already connected. A socket closed by Disconnect
            // stays non-null but not connected, so it is replaced by a new one below.
            if (clientSocket != null && clientSocket.Connected)
            {
                return;
            }

            if (string.IsNullOrEmpty(ip))
            {
                logger.ErrorFormat(StringTable.GetString1699(), port);
                return;
            }

            logger.DebugFormat(StringTable.GetString1700(), ip, port);
            host = ip;
            this.port = port;
            // Every connect attempt turns auto-reconnect back on, including one made after
            // SetAutoReconnect(false).
            m_reconnect = true;

            try
            {
                // BeginConnect returns at once and the result arrives in ConnectCallBack; only
                // errors thrown while starting the attempt reach the catch below.
                clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
                    ProtocolType.Tcp);
                clientSocket.BeginConnect(host, this.port,
                    ConnectCallBack, clientSocket);
            }
            catch (Exception ex)
            {
                logger.WarnFormat(StringTable.GetString1701(), ex.ToString(), ex.Message);

                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(
                    NetworkManager.GetInstance().A(StringTable.GetString1702())
                );

                ResourceLoader.Instance().HideLoadingIndicator();
            }
        }

        // 连接服务器
        private void ConnectCallBack(IAsyncResult ar)
        {
            try
            {
                // EndConnect throws if the attempt failed, and the catch then sets iDis to 1 so
                // that Update shows the connect-failure notice.
                // A result from a socket that a later attempt has replaced is ignored.
                if (ar.AsyncState != clientSocket)
                {
                    return;
                }
                clientSocket.EndConnect(ar);
                if (clientSocket.Connected == false)
                {
                    logger.Warn(StringTable.GetString1703());

                    Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(
                        NetworkManager.GetInstance().A(StringTable.GetString1702())
                    );

                    OnNetDisConnect();
                    return;
                }

                // On success Login.Instance.LoginToServer() is called before the receive chain
                // starts.
                Game.Logic.Login.Instance.LoginToServer();
                beginRecvPacket();
            }
            catch (Exception ex)
            {
                iDis = 1;
                ResourceLoader.Instance().HideLoadingIndicator();
                logger.WarnFormat(StringTable.GetString1704(), ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Copies the A() bytes that start at offset B() of b() to the front of b() and sets B() to
        /// 0, so later receives have room at the end of the buffer. It does nothing when either
        /// value is 0.
        /// </summary>
        private void pruneRecvState()
        {
            if (m_kReceState.A() > 0 && m_kReceState.B() > 0)
            {
                logger.ErrorFormat(StringTable.GetString1705(), m_kReceState.A(), m_kReceState.B());
                Buffer.BlockCopy(m_kReceState.b(), m_kReceState.B(), m_kReceState.b(), 0, m_kReceState.A());
                m_kReceState.B(0);
            }
        }

        private void beginRecvPacket()
        {
            if (clientSocket == null)
            {
                OnNetDisConnect();
                return;
            }

            if (clientSocket.Connected == false)
            {
                OnNetDisConnect();
                return;
            }

            // 接受长度越界检测
            if (m_kReceState.B() >= 1048576)
            {
                // Once the offset from B() reaches 1048576, the unread bytes are moved to the
                // front before the next receive is started.
                logger.ErrorFormat(StringTable.GetString1706(), m_kReceState.B(), 1048576);
                pruneRecvState();
            }

            // New bytes are written just after the unread ones, at B()+A(), and at most 1048576
            // bytes are asked for. For example, with a 1049600-byte buffer, B()=1000 and A()=200,
            // the read starts at 1200 and may take up to 1048400 bytes.
            clientSocket.BeginReceive(m_kReceState.b(), m_kReceState.B() + m_kReceState.A(), Math.Min(m_kReceState.b().Length - m_kReceState.A() - m_kReceState.B(), 1048576),
                SocketFlags.None, recvPacketBack, m_kReceState);
        }

        private void recvPacketBack(IAsyncResult ar)
        {
            if (clientSocket == null)
            {
                logger.InfoFormat(StringTable.ResourceString36(), StringTable.GetString1707());
                OnNetDisConnect();
                return;
            }

            if (clientSocket.Connected == false)
            {
                logger.InfoFormat(StringTable.ResourceString36(), StringTable.GetString1708());
                OnNetDisConnect();
                return;
            }

            try
            {
                SocketError errCode;

                int readCount = clientSocket.EndReceive(ar, out errCode);
                if (readCount > 0)
                {
                    m_kReceState.A(m_kReceState.A() + readCount);

                    // Each pass needs at least the 4-byte length prefix. The 32-bit length read at
                    // offset B() counts the whole packet, prefix included, and is stored through
                    // a().
                    while (m_kReceState.A() >= 4)
                    {
                        m_kReceState.a(BitConverter.ToInt32(m_kReceState.b(), m_kReceState.B()));
                        // A length below Codes.z.A() or above 1048576 cannot be framed, so the
                        // connection is dropped instead of reading on from a wrong position.
                        if (m_kReceState.a() < Codes.z.A() || m_kReceState.a() > 1048576)
                        {
                            logger.ErrorFormat(StringTable.GetString1709(), m_kReceState.a());
                            Disconnect();
                            return;
                        }

                        // The packet is not complete yet; the loop stops and the next receive
                        // appends the rest.
                        if (m_kReceState.A() < m_kReceState.a())
                        {
                            break;
                        }

                        // 构建数据包
                        // 构建包头
                        Packet packet = new Packet();
                        ((NetMessage)packet).A(m_kReceState.a());
                        // The 16-bit packet type follows the 4-byte length, at offset B()+4.
                        ushort packetType = BitConverter.ToUInt16(m_kReceState.b(), m_kReceState.B() + 4);
                        ((NetMessage)packet).A(packetType);

                        // 构建包体
                        int packetbodyLen = ((NetMessage)packet).A() - packet.a();
                        // The body length is the length field minus packet.a(). For example, a
                        // length of 20 with a() of 6 gives a 14-byte body, copied from offset
                        // B()+6.
                        if (packetbodyLen > 0)
                        {
                            // Bodies longer than 256 bytes get a new array of the exact size;
                            // shorter ones take the array that Core.q.B() returns.
                            if (packetbodyLen > 256)
                            {
                                packet.A(new byte[packetbodyLen]);
                            }
                            else
                            {
                                packet.A(Core.q.B());
                            }
                            Array.Copy(m_kReceState.b(), m_kReceState.B() + packet.a(), packet.A(), 0, packetbodyLen);
                        }
                        else if (packetbodyLen < 0)
                        {
                            logger.ErrorFormat(StringTable.GetString1710(), packetbodyLen);
                            Disconnect();
                            return;
                        }

                        // Queued packets are read later by PendingMessageCount and DequeueMessage.
                        m_kRecvPacketQueue.A(packet);

                        // 剩余长度减1个包长
                        m_kReceState.A(m_kReceState.A() - m_kReceState.a());
                        // 可用数据区起始偏移移动包长
                        m_kReceState.B(m_kReceState.B() + m_kReceState.a());

                        // Trace: 30 unread bytes holding a 20-byte packet leave 10 bytes at offset
                        // +20, and the loop goes on. When fewer than 4 bytes remain, the length is
                        // unknown and the loop stops.
                        if (m_kReceState.A() < 4)
                        {
                            // A partial length prefix stays at offset B(), and a() is cleared so
                            // the check after the loop does not use the length just consumed.
                            if (m_kReceState.A() > 0)
                            {
                                m_kReceState.a(0);
                                break;
                            }
                            else if (m_kReceState.A() == 0)
                            {
                                // Nothing is left, so the next receive starts again at the front
                                // of the buffer.
                                m_kReceState.B(0);
                                m_kReceState.a(0);
                                break;
                            }
                            else
                            {
                                logger.ErrorFormat(StringTable.GetString1711(),
                                    m_kReceState.A(), m_kReceState.B());
                                Disconnect();
                                return;
                            }
                        }
                    }

                    // Compacts when the packet still awaited cannot fit between B() and the end of
                    // a 1049600-byte region. For example, with B()=1040000 and a()=20000, 20000 is
                    // more than 9600, so the unread bytes move to offset 0.
                    if (m_kReceState.a() > 1049600 - m_kReceState.B())
                    {
                        logger.ErrorFormat(StringTable.GetString1712(), m_kReceState.a(), 1049600, m_kReceState.B());
                        pruneRecvState();
                    }
                }
                else
                {
                    // A read of zero bytes is logged together with its SocketError; the server has
                    // closed the connection, so the socket is closed and a reconnect is requested.
                    logger.InfoFormat(StringTable.GetString1713(), readCount, errCode);
                    Disconnect();
                    OnNetDisConnect();
                    return;
                }

                // Every successful callback starts the next receive; this keeps the chain going.
                beginRecvPacket();
            }
            catch (Exception ex)
            {
                // Recorded for Update, which shows the receive-failure notice and clears iDis.
                iDis = 2;
                Disconnect();
                ResourceLoader.Instance().HideLoadingIndicator();
                logger.WarnFormat(StringTable.GetString1714(), ex.ToString(), ex.Message);
            }
        }

        private void sendPacketBack(IAsyncResult ar)
        {
            if (clientSocket == null)
            {
                OnNetDisConnect();
                return;
            }

            if (clientSocket.Connected == false)
            {
                OnNetDisConnect();
                return;
            }
            else
            {
                try
                {
                    clientSocket.EndSend(ar);
                }
                catch (Exception ex)
                {
                    logger.WarnFormat(StringTable.GetString1717(), ex.ToString(), ex.Message);
                }
            }
        }

        /// <summary>
        /// If the buffer holds at least 6 bytes, its first 4 bytes must equal length. A mismatch is
        /// only logged, and the data is still sent.
        /// </summary>
        private void sendData(byte[] buffer, int length)
        {
            if (clientSocket == null)
            {
                OnNetDisConnect();
                return;
            }

            if (clientSocket.Connected == false)
            {
                OnNetDisConnect();
                return;
            }

            try
            {
                if (length >= 6)
                {
                    UInt32 packetLen = System.BitConverter.ToUInt32(buffer, 0);
                    if (packetLen != length)
                    {
                        logger.ErrorFormat(StringTable.GetString1715(), StringTable.GetString1716(), packetLen, length);
                    }
                }
                clientSocket.BeginSend(buffer, 0, length, SocketFlags.None, sendPacketBack, null);
            }
            catch (Exception ex)
            {
                ResourceLoader.Instance().HideLoadingIndicator();
                logger.WarnFormat(StringTable.GetString1717(), ex.ToString(), ex.Message);
            }
        }

        // 上行消息数据
        public void Send(NetMessage msg)
        {
            if (msg == null)
            {
                return;
            }

            // Rate limit: after more than 3000 ms since m_MsgCountTime a new window starts with
            // the count at 0. Inside a window, sends after the 30th are dropped and logged. For
            // example, 31 sends within one second deliver 30 messages, and the 31st is refused
            // until the window has passed.
            if (System.Environment.TickCount - m_MsgCountTime > 3000)
            {
                iFrameCount = 0;
                m_MsgCountTime = System.Environment.TickCount;
            }
            else
            {
                if (iFrameCount >= 30)
                {
                    logger.ErrorFormat(StringTable.GetString1718(), msg.b());
                    return;
                }
            }

            // Starting a window resets its timestamp, so the 3000 ms are counted from the first
            // message of the window.
            if (iFrameCount == 0)
            {
                m_MsgCountTime = System.Environment.TickCount;
            }

            // 序列化消息体
            I.B().A(msg.b());
            I writer = I.B();
            msg.A((ItemInfo)writer);

            // Sends writer.a() with the length from GetLength(), then hands msg and writer to J.A().A
            // after the send has been started.
            sendData(writer.a(), ((ItemInfo)writer).GetLength());
            J.A().A(msg, writer);

            iFrameCount++;
        }

        /// <summary>
        /// The receive state is reset by C() even when the socket is already closed. clientSocket
        /// is not set to null, so IsConnected and the callbacks see a socket that is not connected.
        /// </summary>
        public void Disconnect()
        {
            m_kReceState.C();

            if (clientSocket == null)
            {
                return;
            }

            if (clientSocket.Connected == false)
            {
                clientSocket.Close();
                return;
            }
            else
            {
                clientSocket.Shutdown(SocketShutdown.Both);
                clientSocket.Close();
            }
        }

        /// <summary>
        /// The socket is closed before the flag changes; Disconnect itself never calls
        /// OnNetDisConnect.
        /// </summary>
        public void SetAutoReconnect(bool reconnect)
        {
            Disconnect();
            m_reconnect = reconnect;
        }

        //断网了自动重连
        private void OnNetDisConnect()
        {
            if (m_reconnect == false)
            {
                return;
            }

            // A reconnect that is already running, or the server-choice prompt, is not started
            // twice.
            if (ConnectingStep.WAIT == m_eConnectingStep
                || ConnectingStep.SHOW_SERVER_CHOOSE == m_eConnectingStep)
            {
                return;
            }

            // Only requests a reconnect; Update performs it on its next frame, and only after
            // Activate has set m_switchForNextSendConnect.
            if (m_switchForNextSendConnect)
            {
                m_bWaitForConnectOfUI = true;
            }
        }

        //除登入ID之外的协议超时检测
        public void Update()
        {
            // iDis is set by the socket callbacks (1 for a connect failure, 2 for a receive
            // failure); here the matching notice is shown once and the value cleared.
            if (iDis != 0)
            {
                switch (iDis)
                {
                    case 1:
                        Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(
                            NetworkManager.GetInstance().A(StringTable.GetString1702())
                        );
                        break;
                    case 2:
                        Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(
                            NetworkManager.GetInstance().A(StringTable.GetString1719())
                        );
                        break;
                    default:
                        break;
                }

                iDis = 0;
            }

            // Set by Activate after a reconnect succeeds; the notice is shown once, and the rest
            // of this frame's checks are skipped.
            if (m_bWaitForSwitch == true)
            {
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(
                    NetworkManager.GetInstance().A(StringTable.GetString1720())
                );

                //重置切网的状态机
                this.m_bWaitForSwitch = false;

                return;
            }

            // Runs before the reconnect check, so a heartbeat timeout found here can raise
            // m_bWaitForConnectOfUI, which is handled in this same frame.
            frameDetectHeart();

            if (m_bWaitForConnectOfUI)
            {
                m_bWaitForConnectOfUI = false;

                //弹出连接游戏中
                if (Game.UI.DlgBase<Game.UI.DlgConnect, DlgConnectBehaviour>.singleton.IsVisible() == false)
                {
                    Game.UI.DlgBase<Game.UI.DlgConnect, DlgConnectBehaviour>.singleton.SetVisible(true);
                }

                // Entering WAIT stops heartbeats and makes later calls to OnNetDisConnect do
                // nothing until Activate resets the step.
                m_eConnectingStep = ServerConnection.ConnectingStep.WAIT;

                m_iReconnetCount = 0;
                first = true;

                //请求连接 1 开始连接
                ConnectNet();
                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(
                    NetworkManager.GetInstance().A(StringTable.GetString1721())
                );
                return;
            }

            //不是开始连接状态才检测是否达到重发时间
            if (m_eConnectingStep != ConnectingStep.START
                && chekcPingInterval())
            {
                // After GetGravity() attempts, each made at least GetSpeed() seconds after the
                // previous one, retries stop and the server-choice prompt is used instead.
                if (m_iReconnetCount >= ClientState.GetInstance().GetGravity())
                {
                    m_eConnectingStep = ServerConnection.ConnectingStep.SHOW_SERVER_CHOOSE;
                }

                switch (m_eConnectingStep)
                {
                    case ServerConnection.ConnectingStep.SHOW_SERVER_CHOOSE:
                        // first keeps the prompt from opening again on every interval; choosing OK
                        // sets it back to true.
                        if (first == true)
                        {
                            string title = NetworkManager.GetInstance().A(StringTable.GetString1722());
                            string okText = NetworkManager.GetInstance().A(StringTable.GetString1723());
                            string cancelText = NetworkManager.GetInstance().A(StringTable.GetString1724());
                            Game.UI.DlgBase<Game.UI.Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMessageBox(
                                title,
                                string.Empty,
                                Game.UI.Dlg_MessageBox.MessageBoxType.OK,
                                okText,
                                cancelText,
                                null,
                                null,
                                new Game.UI.Dlg_MessageBox.CallBackEventHandler(switchServerMessageBoxCallBack),
                                0f,
                                Game.UI.Dlg_MessageBox.MessageBoxReturn.Cancel,
                                null
                                );

                            //弹框首发不在频繁弹出
                            first = false;
                        }
                        break;
                    case ServerConnection.ConnectingStep.WAIT:
                        // Retries in WAIT are paced by chekcPingInterval, because ConnectNet
                        // updates m_kLastReconnetTime.
                        ConnectNet();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Each call counts as one attempt and restarts the retry interval. If the socket is still
        /// connected, Login.Instance.LoginToServer() is called instead of reconnecting.
        /// </summary>
        private void ConnectNet()
        {
            //记录最近一次连接时间
            m_kLastReconnetTime = Time.realtimeSinceStartup;
            m_iReconnetCount++;

            if (clientSocket != null && clientSocket.Connected)
            {
                Game.Logic.Login.Instance.LoginToServer();
            }
            else
            {
                Disconnect();
                Connect(host, port);
            }
        }

        //刷新心跳时间
        public void MarkHeartbeat()
        {
            // Only delays the next heartbeat; the retry counter is not reset here.
            m_kLastSendPingTime = Time.realtimeSinceStartup;
        }

        private void frameDetectHeart()
        {
            //未开启心跳
            if (false == m_bEnableHeart)
            {
                return;
            }

            //如果是登录或者显示游
            if (m_eConnectingStep == ConnectingStep.WAIT
                || m_eConnectingStep == ConnectingStep.SHOW_SERVER_CHOOSE)
            {
                return;
            }

            // The interval is at least 5 seconds and the retry limit at least 3. With those values
            // a ping goes out after each 5 silent seconds; in the fourth silent interval the
            // counter reaches 4, no ping is sent, and the link is dropped.
            float HEARTRESENDACOUNT = Mathf.Max(ClientState.GetInstance().GetDrag(), 5f);
            int HEARTRESENDMAX = Math.Max(ClientState.GetInstance().GetRank(), 3);

            if (Time.realtimeSinceStartup - m_kLastSendPingTime > HEARTRESENDACOUNT)
            {
                m_iHeartResendAcount++;
                if (m_iHeartResendAcount <= HEARTRESENDMAX)
                {
                    PingPacket ping = new PingPacket();
                    Send(ping);

                    m_kLastSendPingTime = Time.realtimeSinceStartup;
                }
            }

            //重试超过一定次数切换登入的服务器
            if (m_iHeartResendAcount > HEARTRESENDMAX)
            {
                // The counter is reset before disconnecting, so a later reconnect starts a fresh
                // round of heartbeat retries.
                m_iHeartResendAcount = 0;
                Disconnect();

                OnNetDisConnect();
            }
        }

        /// <summary>
        /// Resets the heartbeat counter and timer in the same way as Activate.
        /// </summary>
        public void SendHandshake(EquipSoulData p)
        {
            HandshakePacket ret = new HandshakePacket();
            ret.a((ItemInfo)p);
            m_iHeartResendAcount = 0;
            m_kLastSendPingTime = Time.realtimeSinceStartup;
        }

        private bool chekcPingInterval()
        {
            // True once more than GetSpeed() seconds have passed since the last ConnectNet. For
            // example, with a value of 5 and a connect at 100 s, this is true after 105 s.
            return Time.realtimeSinceStartup - m_kLastReconnetTime > ClientState.GetInstance().GetSpeed();
        }

        private void switchServerMessageBoxCallBack(
             Game.UI.Dlg_MessageBox.MessageBoxReturn rt, object p)
        {
            // OK makes one more attempt. The step stays SHOW_SERVER_CHOOSE because the attempt
            // count is still at or over the limit, so if this attempt fails the prompt opens again
            // after the next interval.
            if (rt == Game.UI.Dlg_MessageBox.MessageBoxReturn.OK)
            {
                ConnectNet();
                first = true;
                return;
            }

            // Cancel turns off switching, so OnNetDisConnect no longer starts reconnects until
            // Activate is called again.
            if (rt == Game.UI.Dlg_MessageBox.MessageBoxReturn.Cancel)
            {
                m_switchForNextSendConnect = false;
                GameContext.D().J();
            }
        }

        //上线一次后启用重连
        public void Activate()
        {
            if (false == m_switchForNextSendConnect)
            {
                m_switchForNextSendConnect = true;
            }

            //每次进来都恢复成
            if (m_eConnectingStep != ConnectingStep.START)
            {
                // A step other than START means a reconnect was running; Update then shows the
                // switched notice once, and the connecting dialog is hidden here.
                m_bWaitForSwitch = true;

                if (Game.UI.DlgBase<Game.UI.DlgConnect, DlgConnectBehaviour>.singleton.IsVisible() == true)
                {
                    Game.UI.DlgBase<Game.UI.DlgConnect, DlgConnectBehaviour>.singleton.SetVisible(false);
                }
            }

            // Returning to START stops reconnect retries and lets heartbeats run again from a
            // fresh timestamp.
            m_eConnectingStep = ServerConnection.ConnectingStep.START;
            m_kLastSendPingTime = Time.realtimeSinceStartup;

            //开启心跳
            m_bEnableHeart = true;

            //重置计数
            m_iHeartResendAcount = 0;
        }

        //停用网络检测
        public void Deactivate()
        {
            // The heartbeat and the connecting step are left as they are; only later reconnect
            // requests are blocked.
            m_switchForNextSendConnect = false;
            if (Game.UI.DlgBase<Game.UI.DlgConnect, DlgConnectBehaviour>.singleton.IsVisible() == true)
            {
                Game.UI.DlgBase<Game.UI.DlgConnect, DlgConnectBehaviour>.singleton.SetVisible(false);
            }
        }

        #region
        private static readonly ServerConnection s_kSingleton = new ServerConnection();
        private static readonly ILog logger = LogManager.GetLogger(typeof(ServerConnection));

        //固定发送频率
        private const int fMsgCountTime = 30;

        //固定累计时间 减上一次发送时间
        private const int fTotalCountTime = 3000;

        //累加等待时间
        private const int WAITCONNECTTIME = 60000;

        private Socket clientSocket;

        /// <summary>
        /// 0 means no pending notice, 1 a connect failure and 2 a receive failure. It is written by
        /// the callbacks and read and cleared by Update.
        /// </summary>
        private int iDis;

        /// <summary>
        /// Number of messages sent in the current rate-limit window.
        /// </summary>
        private int iFrameCount;  // 累积逻辑帧

        /// <summary>
        /// TickCount in milliseconds at the start of the current window.
        /// </summary>
        private int m_MsgCountTime = System.Environment.TickCount;    // 固定发送时间戳

        private int port;

        /// <summary>
        /// Set by OnNetDisConnect and consumed once by Update, which then starts the reconnect.
        /// </summary>
        private bool m_bWaitForConnectOfUI = false;    //重新连接

        /// <summary>
        /// START while online, WAIT while retrying, and SHOW_SERVER_CHOOSE once the attempt limit
        /// is reached.
        /// </summary>
        private ConnectingStep m_eConnectingStep;

        /// <summary>
        /// realtimeSinceStartup, in seconds, of the last ConnectNet; it paces the retries.
        /// </summary>
        private float m_kLastReconnetTime;

        private int m_iReconnetCount;

        private bool m_bWaitForSwitch;

        /// <summary>
        /// Enabled by Activate; auto-reconnect is requested only while this is true.
        /// </summary>
        private bool m_switchForNextSendConnect = false;   //切换服务器开关

        private float m_kLastSendPingTime;

        /// <summary>
        /// Heartbeat pings sent since the last reset; it is checked against the limit in
        /// frameDetectHeart.
        /// </summary>
        private int m_iHeartResendAcount;

        private bool m_bEnableHeart;

        private q m_kRecvPacketQueue = new q();

        private R m_kReceState = new R();

        /// <summary>
        /// Keyed by response id, with the request id as the value.
        /// </summary>
        private Dictionary<ushort, ushort> m_RegPacketList = new Dictionary<ushort, ushort>();
        /// <summary>
        /// Keyed by request id; RegisterIdMapping and ResetCounter set the count to 0.
        /// </summary>
        private Dictionary<ushort, int> m_MsgResendTimeCount = new Dictionary<ushort, int>();

        /// <summary>
        /// When false, OnNetDisConnect ignores disconnects; Connect sets it back to true.
        /// </summary>
        private bool m_reconnect = true;
        private string host = string.Empty;

        /// <summary>
        /// True while the server-choice prompt may still open.
        /// </summary>
        private bool first = true;

        /// <summary>
        /// Private, so Instance() always returns the single static object.
        /// </summary>
        private ServerConnection()
        {
            m_MsgCountTime = System.Environment.TickCount;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static ServerConnection Instance()
        {
            return s_kSingleton;
        }

        public enum ConnectingStep : int
        {
            START = 0,
            WAIT = 1,
            SHOW_SERVER_CHOOSE = 2,
        }

        #endregion
    }
}
