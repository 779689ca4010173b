using System.Collections.Generic;

namespace Game
{
    public class DataOnlineaward : IDynamicData
    {
        public int ID { get; private set; }
        public int TimeTarget { get; private set; }
        public int MoneyAward { get; private set; }
        public int GoldAward { get; private set; }
        public int ExpAward { get; private set; }
        public List<int> ItemID { get; private set; }
        public List<int> ItemNum { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(TimeTarget);
            packet.Write(MoneyAward);
            packet.Write(GoldAward);
            packet.Write(ExpAward);
            packet.Write(ItemID);
            packet.Write(ItemNum);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            TimeTarget = packet.ReadInt32();
            MoneyAward = packet.ReadInt32();
            GoldAward = packet.ReadInt32();
            ExpAward = packet.ReadInt32();
            ItemID = packet.ReadListInt32();
            ItemNum = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataOnlineawardManager
    {
        private static readonly DataOnlineawardManager s_Instance = new DataOnlineawardManager();
        public static DataOnlineawardManager Instance { get { return s_Instance; } }

        private List<DataOnlineaward> m_DataList = new List<DataOnlineaward>();
        public List<DataOnlineaward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataOnlineaward data = new DataOnlineaward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataOnlineaward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public int Count { get { return m_DataList.Count; } }

        public DataOnlineaward GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }
    }
}
