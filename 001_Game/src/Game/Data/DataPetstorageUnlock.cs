using System.Collections.Generic;

namespace Game
{
    public class DataPetstorageUnlock : IDynamicData
    {
        public int Count { get; private set; }
        public int Price { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Count);
            packet.Write(Price);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Count = packet.ReadInt32();
            Price = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataPetstorageUnlockManager
    {
        private static readonly DataPetstorageUnlockManager s_Instance = new DataPetstorageUnlockManager();
        public static DataPetstorageUnlockManager Instance { get { return s_Instance; } }

        private List<DataPetstorageUnlock> m_DataList = new List<DataPetstorageUnlock>();
        public List<DataPetstorageUnlock> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPetstorageUnlock data = new DataPetstorageUnlock();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPetstorageUnlock data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPetstorageUnlock GetDataByCount(int key)
        {
            return m_DataList.Find(data => data.Count == key);
        }
    }
}
