using System.Collections.Generic;

namespace Game
{
    public class DataLuagenericreward : IDynamicData
    {
        public bool ShowReward { get; private set; }
        public int RewardItem { get; private set; }
        public int NeedIntegral { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ShowReward);
            packet.Write(RewardItem);
            packet.Write(NeedIntegral);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ShowReward = packet.ReadBoolean();
            RewardItem = packet.ReadInt32();
            NeedIntegral = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataLuagenericrewardManager
    {
        private static readonly DataLuagenericrewardManager s_Instance = new DataLuagenericrewardManager();
        public static DataLuagenericrewardManager Instance { get { return s_Instance; } }

        private List<DataLuagenericreward> m_DataList = new List<DataLuagenericreward>();
        public List<DataLuagenericreward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataLuagenericreward data = new DataLuagenericreward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataLuagenericreward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataLuagenericreward GetDataByShowReward(bool key)
        {
            return m_DataList.Find(data => data.ShowReward == key);
        }
    }
}
