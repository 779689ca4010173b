using System.Collections.Generic;

namespace Game
{
    public class DataPayrankaward : IDynamicData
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

    public class DataPayrankawardManager
    {
        private static readonly DataPayrankawardManager s_Instance = new DataPayrankawardManager();
        public static DataPayrankawardManager Instance { get { return s_Instance; } }

        private List<DataPayrankaward> m_DataList = new List<DataPayrankaward>();
        public List<DataPayrankaward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPayrankaward data = new DataPayrankaward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPayrankaward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
