using System.Collections.Generic;

// One ship of the expedition: its stats, work time, open cabins, task and target area/block, and the monsters in its cabins.
namespace Game.Msg
{
    public class ExpeditionShipData : IDynamicData
    {
        public ushort m_usID;
        public ushort m_usCombat;
        public ushort m_usExplore;
        public ushort m_usWisdom;
        public uint m_uiWorkStartTime;
        public byte m_btDefiniteTime;
        public byte m_btCurCabinNum;
        public bool m_bIsTaskDoing;
        public ushort m_usTaskId;
        public byte m_btAreaId;
        public byte m_btBlockId;
        public List<ExpeditionShipMonsterData> m_oVecShipMonster = new List<ExpeditionShipMonsterData>();

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usID);
            packet.Write(m_usCombat);
            packet.Write(m_usExplore);
            packet.Write(m_usWisdom);
            packet.Write(m_uiWorkStartTime);
            packet.Write(m_btDefiniteTime);
            packet.Write(m_btCurCabinNum);
            packet.Write(m_bIsTaskDoing);
            packet.Write(m_usTaskId);
            packet.Write(m_btAreaId);
            packet.Write(m_btBlockId);
            packet.Write(m_oVecShipMonster);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usID);
            packet.Read(out m_usCombat);
            packet.Read(out m_usExplore);
            packet.Read(out m_usWisdom);
            packet.Read(out m_uiWorkStartTime);
            packet.Read(out m_btDefiniteTime);
            packet.Read(out m_btCurCabinNum);
            packet.Read(out m_bIsTaskDoing);
            packet.Read(out m_usTaskId);
            packet.Read(out m_btAreaId);
            packet.Read(out m_btBlockId);
            packet.Read(out m_oVecShipMonster);
        }
    }
}
