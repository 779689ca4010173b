using System.Collections.Generic;

namespace Game
{
    public class DataTradetype : IDynamicData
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

    public class DataTradetypeManager
    {
        private static readonly DataTradetypeManager s_Instance = new DataTradetypeManager();
        public static DataTradetypeManager Instance { get { return s_Instance; } }

        private List<DataTradetype> m_DataList = new List<DataTradetype>();
        public List<DataTradetype> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataTradetype data = new DataTradetype();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataTradetype data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
