using System.Collections.Generic;

namespace Game
{
    public class DataViprestoreManager
    {
        private static readonly DataViprestoreManager s_Instance = new DataViprestoreManager();
        public static DataViprestoreManager Instance { get { return s_Instance; } }

        private List<DataViprestore> m_DataList = new List<DataViprestore>();
        public List<DataViprestore> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataViprestore data = new DataViprestore();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataViprestore data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataViprestore GetDataByVIPLv(int key)
        {
            return m_DataList.Find(data => data.VIPLv == key);
        }
    }
}
