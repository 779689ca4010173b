using System.Collections.Generic;
using App.Tiles;

// The battle ship's stats (combat, explore, wisdom) and its skill entries.
namespace Game.Msg
{
    public class ExpeditionShipEquipInfo : IDynamicData
    {
        public ushort m_usCombat;
        public ushort m_usExplore;
        public ushort m_usWisdom;
        public List<ExplorationEntry> m_oVecSkillList = new List<ExplorationEntry>();

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usCombat);
            packet.Write(m_usExplore);
            packet.Write(m_usWisdom);
            packet.Write(m_oVecSkillList);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usCombat);
            packet.Read(out m_usExplore);
            packet.Read(out m_usWisdom);
            packet.Read(out m_oVecSkillList);
        }
    }
}
