using System.Collections.Generic;

namespace Game
{
    public class DataLevelupreward : IDynamicData
    {
        public int ID { get; private set; }
        public int Lv { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(Lv);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            Lv = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataLeveluprewardManager
    {
        private static readonly DataLeveluprewardManager s_Instance = new DataLeveluprewardManager();
        public static DataLeveluprewardManager Instance { get { return s_Instance; } }

        private List<DataLevelupreward> m_DataList = new List<DataLevelupreward>();
        public List<DataLevelupreward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataLevelupreward data = new DataLevelupreward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataLevelupreward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataLevelupreward GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }
    }
}
