using System.Collections.Generic;

namespace Game
{
    public class DataBoostManager
    {
        private static readonly DataBoostManager s_Instance = new DataBoostManager();
        public static DataBoostManager Instance { get { return s_Instance; } }

        private List<DataBoost> m_DataList = new List<DataBoost>();
        public List<DataBoost> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataBoost data = new DataBoost();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataBoost data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataBoost GetDataByBoostLv(int key)
        {
            return m_DataList.Find(data => data.BoostLv == key);
        }
    }
}
