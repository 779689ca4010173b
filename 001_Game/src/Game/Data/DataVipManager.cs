using System.Collections.Generic;

namespace Game
{
    public class DataVipManager
    {
        private static readonly DataVipManager s_Instance = new DataVipManager();
        public static DataVipManager Instance { get { return s_Instance; } }

        private List<DataVip> m_DataList = new List<DataVip>();
        public List<DataVip> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataVip data = new DataVip();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataVip data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataVip GetDataByAntoBattle(bool key)
        {
            return m_DataList.Find(data => data.AntoBattle == key);
        }

        public DataVip GetDataByLevel(int key)
        {
            return m_DataList.Find(data => data.Level == key);
        }
    }
}
