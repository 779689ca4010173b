using System.Collections.Generic;

namespace Game
{
    public class DataExpeditionMonster : IDynamicData
    {
        public int MonsterID { get; private set; }
        public int BasicCombat { get; private set; }
        public int GrowCombat { get; private set; }
        public int BasicExplore { get; private set; }
        public int GrowExplore { get; private set; }
        public int BasicWisdom { get; private set; }
        public int GrowWisdom { get; private set; }
        public int MonsterRank { get; private set; }
        public int Quality { get; private set; }
        public string MonsterName { get; private set; }
        public int MonsterClass { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(MonsterID);
            packet.Write(BasicCombat);
            packet.Write(GrowCombat);
            packet.Write(BasicExplore);
            packet.Write(GrowExplore);
            packet.Write(BasicWisdom);
            packet.Write(GrowWisdom);
            packet.Write(MonsterRank);
            packet.Write(Quality);
            packet.Write(MonsterName);
            packet.Write(MonsterClass);
        }

        public void Deserialize(DynamicPacket packet)
        {
            MonsterID = packet.ReadInt32();
            BasicCombat = packet.ReadInt32();
            GrowCombat = packet.ReadInt32();
            BasicExplore = packet.ReadInt32();
            GrowExplore = packet.ReadInt32();
            BasicWisdom = packet.ReadInt32();
            GrowWisdom = packet.ReadInt32();
            MonsterRank = packet.ReadInt32();
            Quality = packet.ReadInt32();
            MonsterName = packet.ReadString();
            MonsterClass = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            MonsterName = reader.GetString(MonsterName);
        }
    }

    public class DataExpeditionMonsterManager
    {
        private static readonly DataExpeditionMonsterManager s_Instance = new DataExpeditionMonsterManager();
        public static DataExpeditionMonsterManager Instance { get { return s_Instance; } }

        private List<DataExpeditionMonster> m_DataList = new List<DataExpeditionMonster>();
        public List<DataExpeditionMonster> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataExpeditionMonster data = new DataExpeditionMonster();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataExpeditionMonster data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataExpeditionMonster> GetDataListByMonsterID(int key)
        {
            return m_DataList.FindAll(data => data.MonsterID == key);
        }
    }
}
