using System.Collections.Generic;

namespace Game
{
    public class DataGuildwelfare : IDynamicData
    {
        public int GuildLevel { get; private set; }
        public List<int> ItemID { get; private set; }
        public List<int> ItemNums { get; private set; }
        public int CostID { get; private set; }
        public int CostNums { get; private set; }
        public int CostMedal { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(GuildLevel);
            packet.Write(ItemID);
            packet.Write(ItemNums);
            packet.Write(CostID);
            packet.Write(CostNums);
            packet.Write(CostMedal);
        }

        public void Deserialize(DynamicPacket packet)
        {
            GuildLevel = packet.ReadInt32();
            ItemID = packet.ReadListInt32();
            ItemNums = packet.ReadListInt32();
            CostID = packet.ReadInt32();
            CostNums = packet.ReadInt32();
            CostMedal = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataGuildwelfareManager
    {
        private static readonly DataGuildwelfareManager s_Instance = new DataGuildwelfareManager();
        public static DataGuildwelfareManager Instance { get { return s_Instance; } }

        private List<DataGuildwelfare> m_DataList = new List<DataGuildwelfare>();
        public List<DataGuildwelfare> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuildwelfare data = new DataGuildwelfare();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuildwelfare data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataGuildwelfare GetDataByGuildLevel(int key)
        {
            return m_DataList.Find(data => data.GuildLevel == key);
        }
    }
}
