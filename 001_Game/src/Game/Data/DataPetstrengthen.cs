using System.Collections.Generic;

namespace Game
{
    public class DataPetstrengthen : IDynamicData
    {
        public int Level { get; private set; }
        public uint Money { get; private set; }
        public List<int> CommonItemID { get; private set; }
        public int CommonNum { get; private set; }
        public List<int> EnsureItemID { get; private set; }
        public int EnsureNum { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Level);
            packet.Write((int)Money);
            packet.Write(CommonItemID);
            packet.Write(CommonNum);
            packet.Write(EnsureItemID);
            packet.Write(EnsureNum);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Level = packet.ReadInt32();
            Money = (uint)packet.ReadInt32();
            CommonItemID = packet.ReadListInt32();
            CommonNum = packet.ReadInt32();
            EnsureItemID = packet.ReadListInt32();
            EnsureNum = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataPetstrengthenManager
    {
        private static readonly DataPetstrengthenManager s_Instance = new DataPetstrengthenManager();
        public static DataPetstrengthenManager Instance { get { return s_Instance; } }

        private List<DataPetstrengthen> m_DataList = new List<DataPetstrengthen>();
        public List<DataPetstrengthen> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPetstrengthen data = new DataPetstrengthen();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPetstrengthen data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPetstrengthen GetDataByLevel(int key)
        {
            return m_DataList.Find(data => data.Level == key);
        }
    }
}
