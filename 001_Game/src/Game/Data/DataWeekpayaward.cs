using System.Collections.Generic;

namespace Game
{
    public class DataWeekpayaward : IDynamicData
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

    public class DataWeekpayawardManager
    {
        private static readonly DataWeekpayawardManager s_Instance = new DataWeekpayawardManager();
        public static DataWeekpayawardManager Instance { get { return s_Instance; } }

        private List<DataWeekpayaward> m_DataList = new List<DataWeekpayaward>();
        public List<DataWeekpayaward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataWeekpayaward data = new DataWeekpayaward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataWeekpayaward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
