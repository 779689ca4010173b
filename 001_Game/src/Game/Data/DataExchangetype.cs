using System.Collections.Generic;

namespace Game
{
    public class DataExchangetype : IDynamicData
    {
        public int MainType { get; private set; }
        public string MainName { get; private set; }
        public int SubType { get; private set; }
        public string SubName { get; private set; }
        public string SubSubName { get; private set; }
        public int SubSubType { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(MainType);
            packet.Write(MainName);
            packet.Write(SubType);
            packet.Write(SubName);
            packet.Write(SubSubName);
            packet.Write(SubSubType);
        }

        public void Deserialize(DynamicPacket packet)
        {
            MainType = packet.ReadInt32();
            MainName = packet.ReadString();
            SubType = packet.ReadInt32();
            SubName = packet.ReadString();
            SubSubName = packet.ReadString();
            SubSubType = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            MainName = reader.GetString(MainName);
            SubName = reader.GetString(SubName);
            SubSubName = reader.GetString(SubSubName);
        }
    }

    public class DataExchangetypeManager
    {
        private static readonly DataExchangetypeManager s_Instance = new DataExchangetypeManager();
        public static DataExchangetypeManager Instance { get { return s_Instance; } }

        private List<DataExchangetype> m_DataList = new List<DataExchangetype>();
        public List<DataExchangetype> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataExchangetype data = new DataExchangetype();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataExchangetype data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataExchangetype> GetDataListByMainType(int key)
        {
            return m_DataList.FindAll(data => data.MainType == key);
        }
    }
}
