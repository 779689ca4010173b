using System.Collections.Generic;

namespace Game
{
    public class DataRewardManager
    {
        private static readonly DataRewardManager s_Instance = new DataRewardManager();
        public static DataRewardManager Instance { get { return s_Instance; } }

        private List<DataReward> m_DataList = new List<DataReward>();
        public List<DataReward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataReward data = new DataReward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataReward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataReward> GetDataListByGroup(int key)
        {
            return m_DataList.FindAll(data => data.Group == key);
        }
    }
}
