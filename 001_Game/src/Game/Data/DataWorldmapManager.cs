using System.Collections.Generic;

namespace Game
{
    public class DataWorldmapManager
    {
        private static readonly DataWorldmapManager s_Instance = new DataWorldmapManager();
        public static DataWorldmapManager Instance { get { return s_Instance; } }

        private List<DataWorldmap> m_DataList = new List<DataWorldmap>();
        public List<DataWorldmap> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataWorldmap data = new DataWorldmap();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataWorldmap data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataWorldmap GetDataByMapId(int key)
        {
            return m_DataList.Find(data => data.MapId == key);
        }
    }
}
