using System.Collections.Generic;

namespace Game
{
    public class DataRewardintegration : IDynamicData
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

    public class DataRewardintegrationManager
    {
        private static readonly DataRewardintegrationManager s_Instance = new DataRewardintegrationManager();
        public static DataRewardintegrationManager Instance { get { return s_Instance; } }

        private List<DataRewardintegration> m_DataList = new List<DataRewardintegration>();
        public List<DataRewardintegration> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataRewardintegration data = new DataRewardintegration();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataRewardintegration data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
