/*
 * Keeps one TCP connection to the game server and moves framed messages between it and the game
 * thread. Connect starts an asynchronous connect; its callback resets buffers and queues, notifies
 * Login, then starts both the receive loop and the send pump. Receive callbacks decode frames into
 * m_RecvQueue, which ProcessMsg drains on the caller's thread. SendMsg feeds m_SendQueue while
 * m_SendFlag keeps only one send in flight. Update, called regularly, sends heartbeats and closes
 * the socket when too many go unanswered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using client.protocol;
using Game.Logic;
using log4net;

namespace client.network
{
    public class Link
    {
        /// <summary>
        /// 0 while no send is in flight, 1 while the SendData and SendCallback chain owns the pump;
        /// changed only through Interlocked so callers and socket threads agree.
        /// </summary>
        protected int m_SendFlag;

        /// <summary>
        /// Runs once before Link is first used, so message registration precedes any frame parsing.
        /// </summary>
        static Link()
        {
            Msg_Regiester.RegiesterAllMsg();
        }

        /// <summary>
        /// OS socket buffer sizes applied in Connect; the application buffers below hold 512 KB
        /// each, and ReadData assumes that receive size.
        /// </summary>
        private const int SOCKET_SEND_BUFFER_SIZE = 65536;
        private const int SOCKET_RECV_BUFFER_SIZE = 262144;

        private static readonly ILog m_Log = LogManager.GetLogger(typeof(Link));

        public enum NetworkFailState
        {
            Invalid = 0,
            Connect,
            Receive,
        }
        /// <summary>
        /// Holds a NetworkFailState value: Connect after a failed connect attempt, Receive after a
        /// receive error; within Link only the setter resets it.
        /// </summary>
        private int m_NetworkFailState = (int)NetworkFailState.Invalid;

        /// <summary>
        /// Both queues are used from socket callback threads and from the caller, so every access
        /// locks the queue itself.
        /// </summary>
        private Queue<Protocol> m_RecvQueue = new Queue<Protocol>();
        private Queue<Protocol> m_SendQueue = new Queue<Protocol>();

        protected OctetsStream m_RecvBuf = new OctetsStream(1024 * 512);
        protected OctetsStream m_SendBuf = new OctetsStream(1024 * 512);

        protected String m_Host;
        protected Int32 m_Port;

        protected Socket m_Socket;

        // constructors
        public Link(String host, Int32 port)
        {
            m_Host = host;
            m_Port = port;
            // Heartbeats stay off until ConnectCallback enables them.
            SetKeepAlive(false);
        }

        //是否连接
        public bool IsConnected() 
        { 
            return null != m_Socket && m_Socket.Connected; 
        }

        public int NetWorkState
        {
            get { return m_NetworkFailState; }
            set { m_NetworkFailState = value; }
        }

        public UInt16 ProcessMsgPerTime
        {
            set { m_ProcessMsgPerTime = value; }
        }

        public String Host
        {
            get { return m_Host; }
            set { m_Host = value; }
        }

        public Int32 Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        /// <summary>
        /// Zeroes the unanswered-heartbeat count; without calls here Update closes the link after
        /// six heartbeats.
        /// </summary>
        public void OnReceiveKeepAlive()
        {
            LinkKeepAliveCount = 0;
        }

        public int LinkKeepAliveCount { get; set; }
        public int LinkKeepAliveInterval { get; set; }
        public float LinkKeepAliveTimeFlag { get; set; }

        public bool LinkKeepAlive { get; set; }

        public void SetKeepAlive(bool val)
        {
            LinkKeepAlive = val;
            LinkKeepAliveCount = 0;
            LinkKeepAliveTimeFlag = 0;
            // Seconds between heartbeats, compared against realtimeSinceStartup.
            this.LinkKeepAliveInterval = 2;
        }

        public void Update()
        {
            if (LinkKeepAlive)
            {
                if (!this.IsConnected())
                {
                    SetKeepAlive(false);
                }
                else
                {
                    // A zero flag means the timer has not started, and a flag in the future means
                    // the clock went back; both restart the timer instead of sending.
                    if (UnityEngine.Time.realtimeSinceStartup < LinkKeepAliveTimeFlag ||
                        LinkKeepAliveTimeFlag == 0)
                    {
                        LinkKeepAliveTimeFlag = UnityEngine.Time.realtimeSinceStartup;
                    }
                    else if (UnityEngine.Time.realtimeSinceStartup - LinkKeepAliveTimeFlag >= LinkKeepAliveInterval)
                    {
                        // Example with the 2 s interval: the timer starts at t, heartbeats go out
                        // at t+2 through t+12 raising the count to 6, and if none is acknowledged
                        // the check at t+14 closes the socket.
                        if (LinkKeepAliveCount < 6)
                        {
                            //send weakup
                            LinkKeepAliveCount++;
                            protocol.PtcX2XNtf_HeartBeat ntf = new PtcX2XNtf_HeartBeat();
                            SendMsg(ntf);
                            LinkKeepAliveTimeFlag = UnityEngine.Time.realtimeSinceStartup;
                        }
                        else
                        {
                            CloseSocket();
                        }
                    }

                }
            }
        }

        //连接
        public bool Connect()
        {

            // A null host or port 0 counts as unset.
            if (null == m_Host || 0 == m_Port)
            {
                m_Log.Error("Invalid Parameter!");
                return false;
            }

            if (IsConnected())
            {
                return true;
            }

            try
            {
                IPEndPoint remoteEP = null;
                IPAddress ipAddr = null;
                // Literal addresses skip DNS; host names use the first address DNS returns.
                if (IPAddress.TryParse(m_Host, out ipAddr))
                {
                    remoteEP = new IPEndPoint(ipAddr, m_Port);
                }
                else
                {
                    IPHostEntry tempIP = Dns.GetHostEntry(m_Host);
                    remoteEP = new IPEndPoint(tempIP.AddressList[0], m_Port);
                }

                m_Socket = new Socket(remoteEP.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                m_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, SOCKET_RECV_BUFFER_SIZE);
                m_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, SOCKET_SEND_BUFFER_SIZE);
                // Returns before the connection exists; true here only means the attempt started,
                // and the outcome arrives in ConnectCallback.
                m_Socket.BeginConnect(remoteEP, new AsyncCallback(ConnectCallback), m_Socket);

            }
            catch (Exception e)
            {
                m_Log.Error(e.ToString());
                m_NetworkFailState = (int)NetworkFailState.Connect;
                return false;
            }

            return true;
        }

        //连接回调
        protected void ConnectCallback(IAsyncResult asyncConnect)
        {
            try
            {
                // EndConnect throws when the connect failed, which lands in the catch and sets the
                // Connect fail state.
                m_Socket.EndConnect(asyncConnect);
                // Buffers and queues are reset so nothing left from an earlier connection is
                // parsed or sent.
                m_RecvBuf.clear();
                m_RecvBuf.position(0);
                m_SendBuf.clear();

                if (!m_Socket.Connected)
                {
                    m_Log.Error("Connect Failed!");
                    return;
                }

                lock (m_RecvQueue)
                {
                    m_RecvQueue.Clear();
                }

                lock (m_SendQueue)
                {
                    m_SendQueue.Clear();
                }

                // Holds the flag so that what Login.ConnectCallback sends is only queued; the
                // SendData below starts the pump with it, or sets the flag to 0 on an empty queue.
                Interlocked.Exchange(ref m_SendFlag, 1);
                //请求service
                Login.Instance.ConnectCallback();

                // Starts the receive loop; each ReceiveCallback ends by issuing the next read.
                ReadData();

                SendData();
                // The heartbeat timer starts only after a successful connect.
                SetKeepAlive(true);
            }
            catch (Exception e)
            {
                m_Log.Error(e.ToString());
                m_NetworkFailState = (int)NetworkFailState.Connect;
            }

        }

        //请求读socket数据
        protected void ReadData()
        {
            if (null == m_Socket || !m_Socket.Connected)
            {
                m_RecvBuf.clear();
                m_RecvBuf.position(0);
                return;
            }

            // Reads into the free tail of the buffer: the offset is the bytes already held and the
            // count is what remains of 512 KB, so a partial frame kept from the last read is
            // completed in place.
            m_Socket.BeginReceive(m_RecvBuf.array(), m_RecvBuf.size(), 1024 * 512 - m_RecvBuf.size(), SocketFlags.None, new AsyncCallback(ReceiveCallback), m_RecvBuf);
        }

        //读socket数据回调
        protected void ReceiveCallback(IAsyncResult asyncReceive)
        {
            // Parsing restarts at the front of the buffer, where the bytes kept from earlier reads
            // begin.
            m_RecvBuf.position(0);

            if (null == m_Socket || !m_Socket.Connected)
            {
                m_RecvBuf.clear();
                return;
            }

            try
            {
                SocketError errorCode;
                Int32 readByte = m_Socket.EndReceive(asyncReceive, out errorCode);
                if (readByte > 0)
                {
                    if (readByte + m_RecvBuf.size() <= m_RecvBuf.capacity())
                    {
                        // Grows the logical size to cover the bytes just written past the old end.
                        m_RecvBuf.resize(readByte + m_RecvBuf.size());

                    }
                    else
                    {
                        m_Log.ErrorFormat("MsgBuffer Overflow: {0} {1} {2}",
                                    readByte, m_RecvBuf.size(), m_RecvBuf.capacity());
                        CloseSocket();
                    }

                    Protocol msg;
                    // Each frame is a compact type, a compact length, then a body of that many
                    // bytes; fewer than two bytes cannot hold both header fields.
                    while (m_RecvBuf.remain() >= 2)
                    {
                        UInt32 type = 0;
                        UInt32 length = 0;
                        // Marks the frame start so a header or body that has not fully arrived can
                        // be rolled back and parsed again after the next read.
                        m_RecvBuf.Begin();
                        try
                        {
                            type = m_RecvBuf.uncompact_uint32();
                            length = m_RecvBuf.uncompact_uint32();
                        }
                        catch (Exception ex)
                        {
                            m_Log.ErrorFormat(ex.ToString());
                            m_RecvBuf.Rollback();
                            if (m_RecvBuf.position() != 0)
                            {
                                m_RecvBuf.CommitNow();
                            }
                            //reload data into recv buff
                            ReadData();
                            return;
                        }
                       
                        // Example: with 10 bytes left after the header and length 12, the frame is
                        // rolled back and kept for the next read; with length 8 it is decoded and
                        // 2 bytes remain for the next frame.
                        if (m_RecvBuf.remain() >= length)
                        {
                            msg = Protocol.GetProtocol(type);
                            if (msg == null)
                            {
                                // Unregistered types are skipped by jumping over their body,
                                // keeping parsing aligned on the next frame.
                                m_RecvBuf.position(m_RecvBuf.position() + (int)length);
                            }
                            else
                            {
                                try
                                {
                                    msg.Decode(m_RecvBuf, length);
                                }
                                catch (Exception e)
                                {
                                    CloseSocket();
                                    m_Log.Error(e.ToString());
                                    return;
                                }
                         
                                // Decoded messages are only queued here; their handlers run later
                                // in ProcessMsg on the caller's thread.
                                lock (m_RecvQueue)
                                {
                                    m_RecvQueue.Enqueue(msg);
                                }
                            }
                        }
                        else
                        {
                            //packet not complete
                           
                            m_RecvBuf.Rollback();
                            if (m_RecvBuf.position() != 0)
                            {
                                m_RecvBuf.CommitNow();
                            }
                            //reload data into recv buff
                            ReadData();
                            return;
                        }
                        continue;
                    }
                    // Commits the frames consumed in this pass before asking for more data.
                    if (m_RecvBuf.position() != 0)
                    {
                        m_RecvBuf.CommitNow();
                    }
                    ReadData();
                }
                else
                {
                    // Zero bytes: the server closed the connection; reading again would complete at once, forever.
                    CloseSocket();
                }

            }
            catch (Exception e)
            {
                CloseSocket();
                m_Log.Error(e.ToString());
                m_NetworkFailState = (int)NetworkFailState.Receive;
                
            }
        }

        //关闭socket
        public void CloseSocket()
        {
            // Stops heartbeats and drops all queued messages in both directions; pending callbacks
            // then see a disconnected socket and return.
            SetKeepAlive(false);
            if (m_Socket != null && m_Socket.Connected)
            {
                m_Socket.Close();
            }

            lock (m_RecvQueue)
            {
                m_RecvQueue.Clear();
            }

            lock (m_SendQueue)
            {
                m_SendQueue.Clear();
            }
        }


        //发送回调
        protected void SendCallback(IAsyncResult iar)
        {
            // Each send carries one encoded protocol, so the buffer is emptied before the next one
            // is encoded.
            m_SendBuf.clear();

            if (null == m_Socket || !m_Socket.Connected)
            {
                // A dropped socket ends the pump and frees the flag for the next SendMsg.
                Interlocked.Exchange(ref m_SendFlag, 0);
                return ;
            }

            try
            {
                m_Socket.EndSend(iar);
            }
            catch (Exception e)
            {
                // A send that fails as the connection drops also ends the pump and frees the flag.
                CloseSocket();
                m_Log.Error(e.ToString());
                Interlocked.Exchange(ref m_SendFlag, 0);
                return;
            }
            // Chains to the next queued message, keeping sends one at a time and in queue order.
            SendData();
        }

        //发送socket数据
        protected void SendData()
        {
            Protocol pro = null;
            bool b_Tmp = false;
            lock (m_SendQueue)
            {
                if (m_SendQueue.Count > 0)
                {
                    pro = m_SendQueue.Dequeue();
                }
                else
                {
                    b_Tmp = true;
                }
            }
            // An empty queue ends the pump; clearing the flag lets the next SendMsg restart it.
            if (b_Tmp)
            {
                Interlocked.Exchange(ref m_SendFlag, 0);
                return;
            }

            // Encode writes the message into m_SendBuf, and the whole buffer is handed to
            // BeginSend.
            pro.Encode(m_SendBuf);
            try
            {
                m_Socket.BeginSend(m_SendBuf.array(), 0, m_SendBuf.size(), SocketFlags.None, new AsyncCallback(SendCallback), null);
            }
            catch (Exception e)
            {
                CloseSocket();
                m_Log.Error(e.ToString());
                Interlocked.Exchange(ref m_SendFlag, 0);
            }

        }

        public void SendMsg(Protocol pro)
        {
            if (pro == null)
            {
                return;
            }

            // Messages sent while disconnected are dropped, not kept for later.
            if (m_Socket == null || !m_Socket.Connected)
            {
                return;
            }

            lock (m_SendQueue)
            {
                m_SendQueue.Enqueue(pro);
            }

            // Only the caller that changes the flag from 0 to 1 starts the pump; if a send is
            // already in flight, SendCallback will reach this message.
            if (Interlocked.CompareExchange(ref m_SendFlag, 1, 0) == 0)
            {
                SendData();
            }
        }

        /// <summary>
        /// Cap on messages handled per ProcessMsg call, settable through ProcessMsgPerTime.
        /// </summary>
        protected UInt16 m_ProcessMsgPerTime = 1000;

        //定时回调处理协议
        public int ProcessMsg()
        {
            // The lock is held only for each dequeue, so handlers run without blocking the receive
            // thread. Example: with 1500 messages queued and the default cap, one call handles and
            // returns 1000, leaving 500 for the next call.
            UInt16 i = 0;
            while (i < m_ProcessMsgPerTime)
            {
                Protocol pro = null;
                lock (m_RecvQueue)
                {
                    if (m_RecvQueue.Count > 0)
                    {
                        pro = m_RecvQueue.Dequeue();
                    }
                    else
                    {
                        break;
                    }
                }
                pro.Proccess();
                
                i++;
            }

            return i;
        }
    }
}
