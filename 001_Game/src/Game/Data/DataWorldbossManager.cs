using System.Collections.Generic;

namespace Game
{
    public class DataWorldbossManager
    {
        private static readonly DataWorldbossManager s_Instance = new DataWorldbossManager();
        public static DataWorldbossManager Instance { get { return s_Instance; } }

        private List<DataWorldboss> m_DataList = new List<DataWorldboss>();
        public List<DataWorldboss> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataWorldboss data = new DataWorldboss();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataWorldboss data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataWorldboss GetDataByBossID(int key)
        {
            return m_DataList.Find(data => data.BossID == key);
        }
    }
}
