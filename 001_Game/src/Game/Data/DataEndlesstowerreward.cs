using System.Collections.Generic;

namespace Game
{
    public class DataEndlesstowerreward : IDynamicData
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

    public class DataEndlesstowerrewardManager
    {
        private static readonly DataEndlesstowerrewardManager s_Instance = new DataEndlesstowerrewardManager();
        public static DataEndlesstowerrewardManager Instance { get { return s_Instance; } }

        private List<DataEndlesstowerreward> m_DataList = new List<DataEndlesstowerreward>();
        public List<DataEndlesstowerreward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataEndlesstowerreward data = new DataEndlesstowerreward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataEndlesstowerreward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
