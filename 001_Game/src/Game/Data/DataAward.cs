using System.Collections.Generic;

namespace Game
{
    public class DataAward : IDynamicData
    {
        public int ID { get; private set; }
        public int LoginTotal { get; private set; }
        public int LoginInstant { get; private set; }
        public int Type { get; private set; }
        public int SaveIndex { get; private set; }
        public int TimeSpan { get; private set; }
        public int ChargeTotal { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(LoginTotal);
            packet.Write(LoginInstant);
            packet.Write(Type);
            packet.Write(SaveIndex);
            packet.Write(TimeSpan);
            packet.Write(ChargeTotal);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            LoginTotal = packet.ReadInt32();
            LoginInstant = packet.ReadInt32();
            Type = packet.ReadInt32();
            SaveIndex = packet.ReadInt32();
            TimeSpan = packet.ReadInt32();
            ChargeTotal = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataAwardManager
    {
        private static readonly DataAwardManager s_Instance = new DataAwardManager();
        public static DataAwardManager Instance { get { return s_Instance; } }

        private List<DataAward> m_DataList = new List<DataAward>();
        public List<DataAward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataAward data = new DataAward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataAward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataAward GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }

        public List<DataAward> GetDataListByType(int key)
        {
            return m_DataList.FindAll(data => data.Type == key);
        }
    }
}
