/*
 * Holds expedition state and writes its fields to a packet in a fixed order that Deserialize reads
 * back in exactly the same order. Nested ship and monster records go through the generic list
 * overload, with their element class as the type argument. The task ids and explored areas use the
 * plain list overload for primitive elements.
 */
using System.Collections.Generic;
using Engine.Serialization;
using DorleTiaData;

namespace Game.Msg
{
    /// <summary>
    /// 探险数据
    /// </summary>
    public class ExpeditionData : IDynamicData
    {
        /// <summary>
        /// 影响着可探险的目标个数和范围的等级字段
        /// </summary>
        public byte m_btLevel = 0;

        /// <summary>
        /// 经验
        /// </summary>
        public uint m_uiExp = 0;

        /// <summary>
        /// 船只
        /// </summary>
        public List<Game.Msg.ExpeditionShipData> m_oVecShip = new List<Game.Msg.ExpeditionShipData>();

        /// <summary>
        /// 活力
        /// </summary>
        public byte m_btActionPoint = 0;

        /// <summary>
        /// 探险地图上显示的事件id 为0表示最后的终点
        /// </summary>
        public ushort m_usEventId = 0;

        /// <summary>
        /// 当前地图【事件表为0】随机的三个任务ID
        /// </summary>
        public List<uint> m_oVecTaskList = new List<uint>();

        /// <summary>
        /// 当前地图已探索的区域
        /// </summary>
        public List<byte> m_oVecExploredAreaList = new List<byte>();

        /// <summary>
        /// 当前寄养栏位数
        /// </summary>
        public byte m_btDepositarySlotNum = 0;

        /// <summary>
        /// 寄养中的怪物
        /// </summary>
        public List<Game.Msg.ExpeditionMonsterData> m_oVecMonsterDepositary = new List<Game.Msg.ExpeditionMonsterData>();

        /// <summary>
        /// 今天已招募次数
        /// </summary>
        public byte m_btRecruitTimes = 0;

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            // Any new field must be added at the same position in both methods, because the reader
            // has no field names and only follows the order.
            packet.Write(this.m_btLevel);
            packet.Write(this.m_uiExp);
            // Ship and deposited-monster lists are written through the generic overload, with
            // their element class given as the type argument.
            packet.Write<Game.Msg.ExpeditionShipData>(this.m_oVecShip);
            packet.Write(this.m_btActionPoint);
            packet.Write(this.m_usEventId);
            packet.Write(this.m_oVecTaskList);
            packet.Write(this.m_oVecExploredAreaList);
            packet.Write(this.m_btDepositarySlotNum);
            packet.Write<Game.Msg.ExpeditionMonsterData>(this.m_oVecMonsterDepositary);
            packet.Write(this.m_btRecruitTimes);
        }
        /// <summary>
        /// Deserializes this instance.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            // Each list is read with out, so the field is reassigned to the list the reader hands
            // back rather than the one from the initializer being filled.
            packet.Read(out this.m_btLevel);
            packet.Read(out this.m_uiExp);
            packet.Read<Game.Msg.ExpeditionShipData>(out this.m_oVecShip);
            packet.Read(out this.m_btActionPoint);
            packet.Read(out this.m_usEventId);
            // These two reads must stay in this order, matching their element types uint and byte
            // as they were written above.
            packet.Read(out this.m_oVecTaskList);
            packet.Read(out this.m_oVecExploredAreaList);
            packet.Read(out this.m_btDepositarySlotNum);
            packet.Read<Game.Msg.ExpeditionMonsterData>(out this.m_oVecMonsterDepositary);
            packet.Read(out this.m_btRecruitTimes);
        }
    }

}
