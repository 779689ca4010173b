using System.Collections.Generic;

namespace Game
{
    public class DataDaypayaward : IDynamicData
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

    public class DataDaypayawardManager
    {
        private static readonly DataDaypayawardManager s_Instance = new DataDaypayawardManager();
        public static DataDaypayawardManager Instance { get { return s_Instance; } }

        private List<DataDaypayaward> m_DataList = new List<DataDaypayaward>();
        public List<DataDaypayaward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataDaypayaward data = new DataDaypayaward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataDaypayaward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
