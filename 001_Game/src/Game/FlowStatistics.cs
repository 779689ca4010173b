/*
 * Collects per-message-type network traffic counts while recording is on, as a single shared
 * instance. StartRecord clears everything and turns recording on. After that, each
 * RecordSendPacket or RecordRecvPacket call adds one to the count for that message type, adds the
 * packet length to its traffic, and adds the length to a running send or receive total. Update,
 * called each frame, waits until a window of m_RecordInteval seconds has passed. It then sorts the
 * entries and empties the map and both totals, so the next window starts from zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Game.Msg;

namespace Game
{
    /// <summary>
    /// 流量统计
    /// </summary>
    sealed class FlowStatistics
    {
        private static readonly FlowStatistics m_Instance = new FlowStatistics();
        private FlowStatistics() { }

        public static FlowStatistics Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Keyed by message type alone, so every message of one type shares a single entry; the
        /// entry's IsReceived comes from the first record of that type.
        /// </summary>
        private Dictionary<uint, StatisticsPacket> m_DicPacket = new Dictionary<uint, StatisticsPacket>();
        private bool m_CanLogInfo = false;
        public bool CanLogInfo
        {
            get { return m_CanLogInfo; }
            set { m_CanLogInfo = value; }
        }
        private float m_LastLogTime = 0.0f;
        /// <summary>
        /// Window length in seconds, measured on Time.realtimeSinceStartup, which keeps running
        /// when Time.timeScale changes.
        /// </summary>
        private float m_RecordInteval = 60.0f;
        private int m_SumSendBytes = 0;
        private int m_SumReceiveBytes = 0;

        /// <summary>
        /// Call this before recording; setting CanLogInfo to true alone enables recording without
        /// clearing old entries or restarting the window.
        /// </summary>
        public void StartRecord()
        {
            m_CanLogInfo = true;
            m_DicPacket.Clear();
            m_LastLogTime = Time.realtimeSinceStartup;
            m_SumSendBytes = 0;
            m_SumReceiveBytes = 0;
        }

        public void StopRecord()
        {
            m_CanLogInfo = false;
        }

        public void RecordSendPacket(MsgBase msgHeader, SendMsgPacket packet)
        {
            if (!m_CanLogInfo)
            {
                return;
            }
            m_SumSendBytes += packet.GetLength();
            // The first packet of a type creates its entry with Count 1, and later ones add 1 and
            // their length; for example, lengths 40 then 60 give Count 2 and Traffic 100.
            if (m_DicPacket.ContainsKey(msgHeader.GetMsgType()))
            {
                m_DicPacket[msgHeader.GetMsgType()].Count++;
                m_DicPacket[msgHeader.GetMsgType()].Traffic += (uint)packet.GetLength();
            }
            else
            {
                StatisticsPacket sp = new StatisticsPacket();
                sp.IsReceived = false;
                sp.Count = 1;
                sp.BaseType = msgHeader.GetBaseType();
                sp.SubType = msgHeader.GetSubType();
                sp.Traffic = (uint)packet.GetLength();
                m_DicPacket[msgHeader.GetMsgType()] = sp;
            }
        }

        public void RecordRecvPacket(MsgDynamic msg)
        {
            if (!m_CanLogInfo)
            {
                return;
            }
            m_SumReceiveBytes += msg.GetLength();
            if (m_DicPacket.ContainsKey(msg.GetMsgType()))
            {
                m_DicPacket[msg.GetMsgType()].Count++;
                m_DicPacket[msg.GetMsgType()].Traffic += (uint)msg.GetLength();
            }
            else
            {
                StatisticsPacket sp = new StatisticsPacket();
                sp.IsReceived = true;
                sp.Count = 1;
                sp.BaseType = msg.GetBaseType();
                sp.SubType = msg.GetSubType();
                sp.Traffic = (uint)msg.GetLength();
                m_DicPacket[msg.GetMsgType()] = sp;
            }
        }

        public void Update()
        {
            if (!m_CanLogInfo)
            {
                return;
            }
            // The comparison is strict, so with a 60 s window the entries are processed on the
            // first frame more than 60 s after the last reset.
            if (Time.realtimeSinceStartup - m_LastLogTime > m_RecordInteval)
            {
                List<StatisticsPacket> sortList = new List<StatisticsPacket>(m_DicPacket.Values);
                sortList.Sort(CompareStasticsPacket);
                foreach (StatisticsPacket item in sortList)
                {
                    bool bRecive = item.IsReceived;
                }
                m_LastLogTime = Time.realtimeSinceStartup;
                m_SumSendBytes = 0;
                m_SumReceiveBytes = 0;
                m_DicPacket.Clear();
            }
        }

        /// <summary>
        /// Puts sent entries before received ones, and within each direction orders by Traffic from
        /// largest to smallest; sends of 500 and 200 bytes and a receive of 900 sort as 500, 200,
        /// 900.
        /// </summary>
        static int CompareStasticsPacket(StatisticsPacket sp1, StatisticsPacket sp2)
        {
            if (sp1.IsReceived != sp2.IsReceived)
            {
                if (sp1.IsReceived) { return 1; }
                else { return -1; }
            }
            if (sp1.Traffic > sp2.Traffic)
            {
                return -1;
            }
            else if (sp1.Traffic < sp2.Traffic)
            {
                return 1;
            }
            return 0;
        }
    }
}
