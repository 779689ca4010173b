/*
 * The client's connection to the game server: owns one client.network.Link per Connect and
 * keeps the reconnect state. It carries both message families: the Ptc protocol and the Game.Msg
 * messages (in MsgFrame). When the link drops while reconnecting is allowed (between a connect
 * and the next ForbidReconnect), CheckIfReconnect retries Login.Host/Port a few times with the
 * buffering spinner shown, then offers DlgReconnect (Retry -> ManuallyReconnect, Login ->
 * ManuallyReLogin).
 */
using client.network;
using client.protocol;
using Game.Logic;
using Game.Msg;
using Game.UI;
using log4net;
using UnityEngine;

namespace Game
{
    internal sealed class Session
    {
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(Session));
        private static readonly Session m_Instance = new Session();
        public static Session Instance { get { return m_Instance; } }

        private const int MaxAutoReconnect = 3;
        private const float ReconnectInterval = 3.0f;

        private Link m_Link;
        // Set from the socket thread by Login.ConnectCallback -> ResetReconnectState.
        private volatile bool m_CanReconnect;
        private volatile int m_ReconnectCount;
        private float m_LastReconnectTime;

        public bool ShowDlgBuffer { get; private set; }

        private Session() { }

        // A fresh Link per connect, so callbacks of an old socket never touch the new one.
        public bool Connect(string host, int port)
        {
            if (m_Link != null)
            {
                m_Link.CloseSocket();
            }
            m_Link = new Link(host, port);
            return m_Link.Connect();
        }

        public void Send(Protocol msg)
        {
            if (m_Link != null)
            {
                m_Link.SendMsg(msg);
            }
        }

        // A Game.Msg message goes on the same socket in its own frame, wrapped in a MsgFrame.
        public void Send(MsgBase msg)
        {
            SendMsgPacket packet = new SendMsgPacket(msg);
            FlowStatistics.Instance.RecordSendPacket(msg, packet);
            Send(new MsgFrame(packet));
        }

        // A received Game.Msg message goes to its handler in MsgManager's table.
        public void OnRecvMsg(MsgDynamic msg)
        {
            FlowStatistics.Instance.RecordRecvPacket(msg);
            MsgManager.Instance.Dispatch(msg);
        }

        public int ProcessMsg()
        {
            return m_Link == null ? 0 : m_Link.ProcessMsg();
        }

        public void Update()
        {
            if (m_Link == null)
            {
                return;
            }
            m_Link.Update();
            if (m_Link.IsConnected() && ShowDlgBuffer)
            {
                ShowDlgBuffer = false;
                DlgBase<DlgReconnect, DlgReconnectBehaviour>.singleton.SetVisible(false);
            }
        }

        public bool IsConnected()
        {
            return m_Link != null && m_Link.IsConnected();
        }

        public void CloseSocket()
        {
            CloseSocket(true);
        }

        // bReconnect false also stops the automatic reconnect.
        public void CloseSocket(bool bReconnect)
        {
            if (!bReconnect)
            {
                m_CanReconnect = false;
            }
            if (m_Link != null)
            {
                m_Link.CloseSocket();
            }
        }

        public void ForbidReconnect()
        {
            m_CanReconnect = false;
            m_ReconnectCount = 0;
            ShowDlgBuffer = false;
        }

        public void ResetReconnectState()
        {
            m_ReconnectCount = 0;
            m_CanReconnect = true;
        }

        public void ManuallyReconnect()
        {
            ResetReconnectState();
            Reconnect();
        }

        public void ManuallyReLogin()
        {
            ForbidReconnect();
            DlgBase<DlgReconnect, DlgReconnectBehaviour>.singleton.SetVisible(false);
            Login.Instance.ChangeAccount();
        }

        public void CheckIfReconnect()
        {
            if (!m_CanReconnect || m_Link == null || m_Link.IsConnected())
            {
                return;
            }
            if (Time.realtimeSinceStartup - m_LastReconnectTime < ReconnectInterval)
            {
                return;
            }
            if (m_ReconnectCount < MaxAutoReconnect)
            {
                m_ReconnectCount++;
                m_Log.InfoFormat("Auto reconnect {0}", m_ReconnectCount);
                Reconnect();
            }
            else
            {
                m_CanReconnect = false;
                ShowDlgBuffer = false;
                DlgBase<DlgReconnect, DlgReconnectBehaviour>.singleton.SetVisible(true);
            }
        }

        public void OnReceiveKeepAlive()
        {
            if (m_Link != null)
            {
                m_Link.OnReceiveKeepAlive();
            }
        }

        private void Reconnect()
        {
            m_LastReconnectTime = Time.realtimeSinceStartup;
            ShowDlgBuffer = true;
            Connect(Login.Instance.Host, Login.Instance.Port);
        }
    }
}
