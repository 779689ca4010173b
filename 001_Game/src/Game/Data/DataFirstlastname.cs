using System.Collections.Generic;

namespace Game
{
    public class DataFirstlastname : IDynamicData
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

    public class DataFirstlastnameManager
    {
        private static readonly DataFirstlastnameManager s_Instance = new DataFirstlastnameManager();
        public static DataFirstlastnameManager Instance { get { return s_Instance; } }

        private List<DataFirstlastname> m_DataList = new List<DataFirstlastname>();
        public List<DataFirstlastname> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataFirstlastname data = new DataFirstlastname();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataFirstlastname data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
