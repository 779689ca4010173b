using System.Collections.Generic;

namespace Game
{
    public class DataGuildshop : IDynamicData
    {
        public int ItemID { get; private set; }
        public int Index { get; private set; }
        public int TimesLimit { get; private set; }
        public int CostMedal { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ItemID);
            packet.Write(Index);
            packet.Write(TimesLimit);
            packet.Write(CostMedal);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ItemID = packet.ReadInt32();
            Index = packet.ReadInt32();
            TimesLimit = packet.ReadInt32();
            CostMedal = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataGuildshopManager
    {
        private static readonly DataGuildshopManager s_Instance = new DataGuildshopManager();
        public static DataGuildshopManager Instance { get { return s_Instance; } }

        private List<DataGuildshop> m_DataList = new List<DataGuildshop>();
        public List<DataGuildshop> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuildshop data = new DataGuildshop();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuildshop data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
