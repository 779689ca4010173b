/*
 * Pairs a task ID with a one-byte task state and writes and reads them as a fixed pair, ID first.
 */
using System.Net.Sockets;
using log4net;
using P31;
using Network;
using Utility;

namespace Game.Msg
{
    // Ö÷ÏßÈÎÎñÁÐ±í
    /// <summary>
    /// NPC·¢·¢ÈÎÎñ
    /// </summary>
    public class MsgTaskAckNpc_Task : IDynamicData
    {
        ///<summary>
        ///ÈÎÎñid
        ///</summary>
        public ushort m_usTaskID;

        ///<summary>
        ///ÈÎÎñµÄ×´Ì¬Ò²¾ÍÊÇÅÆ×ìµÄ×´Ì¬
        ///</summary>
        public byte m_btTaskState;

        #region IDynamicData Members
        public void Serialize(DynamicPacket packet)
        {
            packet.Write(this.m_usTaskID);
            packet.Write(this.m_btTaskState);
        }

        /// <summary>
        /// Reads in the same order Serialize writes, so the state byte always follows the ushort
        /// ID.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_usTaskID);
            packet.Read(out this.m_btTaskState);
        }

        #endregion
    }
}
