using System.Collections.Generic;

namespace Game
{
    public class DataGuildwage : IDynamicData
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

    public class DataGuildwageManager
    {
        private static readonly DataGuildwageManager s_Instance = new DataGuildwageManager();
        public static DataGuildwageManager Instance { get { return s_Instance; } }

        private List<DataGuildwage> m_DataList = new List<DataGuildwage>();
        public List<DataGuildwage> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuildwage data = new DataGuildwage();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuildwage data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
