using System.Collections.Generic;

namespace Game
{
    public class DataMaxpowerstandard : IDynamicData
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

    public class DataMaxpowerstandardManager
    {
        private static readonly DataMaxpowerstandardManager s_Instance = new DataMaxpowerstandardManager();
        public static DataMaxpowerstandardManager Instance { get { return s_Instance; } }

        private List<DataMaxpowerstandard> m_DataList = new List<DataMaxpowerstandard>();
        public List<DataMaxpowerstandard> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataMaxpowerstandard data = new DataMaxpowerstandard();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataMaxpowerstandard data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
