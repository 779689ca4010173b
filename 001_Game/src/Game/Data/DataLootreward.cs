using System.Collections.Generic;

namespace Game
{
    public class DataLootreward : IDynamicData
    {

        public void Serialize(DynamicPacket packet)
        {
        }

        public void Deserialize(DynamicPacket packet)
        {
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataLootrewardManager
    {
        private static readonly DataLootrewardManager s_Instance = new DataLootrewardManager();
        public static DataLootrewardManager Instance { get { return s_Instance; } }

        private List<DataLootreward> m_DataList = new List<DataLootreward>();
        public List<DataLootreward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataLootreward data = new DataLootreward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataLootreward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
