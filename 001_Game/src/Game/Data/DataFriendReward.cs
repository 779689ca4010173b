using System.Collections.Generic;

namespace Game
{
    public class DataFriendReward : IDynamicData
    {
        public int AchieveClass { get; private set; }
        public int ID { get; private set; }
        public int Condition { get; private set; }
        public int Count { get; private set; }
        public string Name { get; private set; }
        public int ItemId { get; private set; }
        public int ItemNum { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(AchieveClass);
            packet.Write(ID);
            packet.Write(Condition);
            packet.Write(Count);
            packet.Write(Name);
            packet.Write(ItemId);
            packet.Write(ItemNum);
        }

        public void Deserialize(DynamicPacket packet)
        {
            AchieveClass = packet.ReadInt32();
            ID = packet.ReadInt32();
            Condition = packet.ReadInt32();
            Count = packet.ReadInt32();
            Name = packet.ReadString();
            ItemId = packet.ReadInt32();
            ItemNum = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Name = reader.GetString(Name);
        }
    }

    public class DataFriendRewardManager
    {
        private static readonly DataFriendRewardManager s_Instance = new DataFriendRewardManager();
        public static DataFriendRewardManager Instance { get { return s_Instance; } }

        private List<DataFriendReward> m_DataList = new List<DataFriendReward>();
        public List<DataFriendReward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataFriendReward data = new DataFriendReward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataFriendReward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
