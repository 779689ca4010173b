using System.Collections.Generic;

namespace Game
{
    public class DataPhonecharge : IDynamicData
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

    public class DataPhonechargeManager
    {
        private static readonly DataPhonechargeManager s_Instance = new DataPhonechargeManager();
        public static DataPhonechargeManager Instance { get { return s_Instance; } }

        private List<DataPhonecharge> m_DataList = new List<DataPhonecharge>();
        public List<DataPhonecharge> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPhonecharge data = new DataPhonecharge();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPhonecharge data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
