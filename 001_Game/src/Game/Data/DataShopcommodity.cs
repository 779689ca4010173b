using System.Collections.Generic;

namespace Game
{
    public class DataShopcommodity : IDynamicData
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

    public class DataShopcommodityManager
    {
        private static readonly DataShopcommodityManager s_Instance = new DataShopcommodityManager();
        public static DataShopcommodityManager Instance { get { return s_Instance; } }

        private List<DataShopcommodity> m_DataList = new List<DataShopcommodity>();
        public List<DataShopcommodity> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataShopcommodity data = new DataShopcommodity();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataShopcommodity data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
