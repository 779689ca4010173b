/*
 * One expedition reward record carried inside other messages. It holds the ship, task, event, area
 * and block it came from, the exploration time and event count, three experience amounts, the
 * reward items, and the reward task and event IDs. It implements IDynamicData so a DynamicPacket
 * can write and read it field by field.
 */
using System.Collections.Generic;

namespace Game.Msg
{
    public class ExpeditionClientRewardData : IDynamicData
    {
        public byte m_ebtType;
        public byte m_btShipId;
        public ushort m_usTaskId;
        public ushort m_usEventId;
        public byte m_btAreaId;
        public byte m_btBlockId;
        public uint m_uiExploreTime;
        public byte m_btEventTimes;
        public uint m_uiExp;
        public uint m_uiSkillExp;
        public uint m_uiTeamExp;
        public List<ExpeditionRewardItemData> m_oVecItemList = new List<ExpeditionRewardItemData>();
        public ushort m_usRewardTaskId;
        public ushort m_usRewardEventId;
        public byte m_btDefiniteTime;
        public byte m_btBonusLevel;

        /// <summary>
        /// The item list is written last, after m_btBonusLevel, although it is declared in the
        /// middle; Deserialize mirrors this order exactly, and reordering either method alone
        /// shifts every field after the change.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtType);
            packet.Write(m_btShipId);
            packet.Write(m_usTaskId);
            packet.Write(m_usEventId);
            packet.Write(m_btAreaId);
            packet.Write(m_btBlockId);
            packet.Write(m_uiExploreTime);
            packet.Write(m_btEventTimes);
            packet.Write(m_uiExp);
            packet.Write(m_uiSkillExp);
            packet.Write(m_uiTeamExp);
            packet.Write(m_usRewardTaskId);
            packet.Write(m_usRewardEventId);
            packet.Write(m_btDefiniteTime);
            packet.Write(m_btBonusLevel);
            packet.Write(m_oVecItemList);
        }

        /// <summary>
        /// The item list is read through out, so the list created at construction is replaced by
        /// the one from the packet.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtType);
            packet.Read(out m_btShipId);
            packet.Read(out m_usTaskId);
            packet.Read(out m_usEventId);
            packet.Read(out m_btAreaId);
            packet.Read(out m_btBlockId);
            packet.Read(out m_uiExploreTime);
            packet.Read(out m_btEventTimes);
            packet.Read(out m_uiExp);
            packet.Read(out m_uiSkillExp);
            packet.Read(out m_uiTeamExp);
            packet.Read(out m_usRewardTaskId);
            packet.Read(out m_usRewardEventId);
            packet.Read(out m_btDefiniteTime);
            packet.Read(out m_btBonusLevel);
            packet.Read(out m_oVecItemList);
        }
    };
}
