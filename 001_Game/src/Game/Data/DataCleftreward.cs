using System.Collections.Generic;

namespace Game
{
    public class DataCleftreward : IDynamicData
    {
        public int Integral { get; private set; }
        public int RewardMoney { get; private set; }
        public int RewardGold { get; private set; }
        public int RewardItem { get; private set; }
        public int ItemNum { get; private set; }
        public int Id { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Integral);
            packet.Write(RewardMoney);
            packet.Write(RewardGold);
            packet.Write(RewardItem);
            packet.Write(ItemNum);
            packet.Write(Id);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Integral = packet.ReadInt32();
            RewardMoney = packet.ReadInt32();
            RewardGold = packet.ReadInt32();
            RewardItem = packet.ReadInt32();
            ItemNum = packet.ReadInt32();
            Id = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataCleftrewardManager
    {
        private static readonly DataCleftrewardManager s_Instance = new DataCleftrewardManager();
        public static DataCleftrewardManager Instance { get { return s_Instance; } }

        private List<DataCleftreward> m_DataList = new List<DataCleftreward>();
        public List<DataCleftreward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataCleftreward data = new DataCleftreward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataCleftreward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
