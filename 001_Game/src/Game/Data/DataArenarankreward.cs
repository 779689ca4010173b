using System.Collections.Generic;

namespace Game
{
    public class DataArenarankreward : IDynamicData
    {
        public int RankMin { get; private set; }
        public int RankMax { get; private set; }
        public int[] ItemID { get; private set; }
        public List<int> ItemNum { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(RankMin);
            packet.Write(RankMax);
            packet.Write(ItemID);
            packet.Write(ItemNum);
        }

        public void Deserialize(DynamicPacket packet)
        {
            RankMin = packet.ReadInt32();
            RankMax = packet.ReadInt32();
            ItemID = packet.ReadInts();
            ItemNum = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataArenarankrewardManager
    {
        private static readonly DataArenarankrewardManager s_Instance = new DataArenarankrewardManager();
        public static DataArenarankrewardManager Instance { get { return s_Instance; } }

        private List<DataArenarankreward> m_DataList = new List<DataArenarankreward>();
        public List<DataArenarankreward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataArenarankreward data = new DataArenarankreward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataArenarankreward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
