using System.Collections.Generic;

namespace Game
{
    public class DataEchochromereward : IDynamicData
    {
        public int RewardId { get; private set; }
        public int BoxQuality { get; private set; }
        public List<int> MonsterId { get; private set; }
        public List<int> MonsterLevel { get; private set; }
        public string BossPicture { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(RewardId);
            packet.Write(BoxQuality);
            packet.Write(MonsterId);
            packet.Write(MonsterLevel);
            packet.Write(BossPicture);
        }

        public void Deserialize(DynamicPacket packet)
        {
            RewardId = packet.ReadInt32();
            BoxQuality = packet.ReadInt32();
            MonsterId = packet.ReadListInt32();
            MonsterLevel = packet.ReadListInt32();
            BossPicture = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataEchochromerewardManager
    {
        private static readonly DataEchochromerewardManager s_Instance = new DataEchochromerewardManager();
        public static DataEchochromerewardManager Instance { get { return s_Instance; } }

        private List<DataEchochromereward> m_DataList = new List<DataEchochromereward>();
        public List<DataEchochromereward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataEchochromereward data = new DataEchochromereward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataEchochromereward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataEchochromereward GetDataByRewardId(int key)
        {
            return m_DataList.Find(data => data.RewardId == key);
        }
    }
}
