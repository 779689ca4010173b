using System.Collections.Generic;

namespace Game
{
    public class DataArenagradereward : IDynamicData
    {
        public int Grade { get; private set; }
        public int[] ItemID { get; private set; }
        public List<int> ItemNum { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Grade);
            packet.Write(ItemID);
            packet.Write(ItemNum);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Grade = packet.ReadInt32();
            ItemID = packet.ReadInts();
            ItemNum = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataArenagraderewardManager
    {
        private static readonly DataArenagraderewardManager s_Instance = new DataArenagraderewardManager();
        public static DataArenagraderewardManager Instance { get { return s_Instance; } }

        private List<DataArenagradereward> m_DataList = new List<DataArenagradereward>();
        public List<DataArenagradereward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataArenagradereward data = new DataArenagradereward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataArenagradereward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
