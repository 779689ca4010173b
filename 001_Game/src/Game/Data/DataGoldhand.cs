using System.Collections.Generic;

namespace Game
{
    public class DataGoldhand : IDynamicData
    {
        public int Count { get; private set; }
        public int PrayGold { get; private set; }
        public int PrayMoney { get; private set; }
        public int HitGoldCost { get; private set; }
        public int HitGoldMoney { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Count);
            packet.Write(PrayGold);
            packet.Write(PrayMoney);
            packet.Write(HitGoldCost);
            packet.Write(HitGoldMoney);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Count = packet.ReadInt32();
            PrayGold = packet.ReadInt32();
            PrayMoney = packet.ReadInt32();
            HitGoldCost = packet.ReadInt32();
            HitGoldMoney = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataGoldhandManager
    {
        private static readonly DataGoldhandManager s_Instance = new DataGoldhandManager();
        public static DataGoldhandManager Instance { get { return s_Instance; } }

        private List<DataGoldhand> m_DataList = new List<DataGoldhand>();
        public List<DataGoldhand> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGoldhand data = new DataGoldhand();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGoldhand data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
