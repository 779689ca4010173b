using System.Collections.Generic;

namespace Game
{
    public class DataWorldbossrewardManager
    {
        private static readonly DataWorldbossrewardManager s_Instance = new DataWorldbossrewardManager();
        public static DataWorldbossrewardManager Instance { get { return s_Instance; } }

        private List<DataWorldbossreward> m_DataList = new List<DataWorldbossreward>();
        public List<DataWorldbossreward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataWorldbossreward data = new DataWorldbossreward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataWorldbossreward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
