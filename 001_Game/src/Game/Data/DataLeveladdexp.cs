using System.Collections.Generic;

namespace Game
{
    public class DataLeveladdexp : IDynamicData
    {
        public int Level { get; private set; }
        public int ExpPerAP { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Level);
            packet.Write(ExpPerAP);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Level = packet.ReadInt32();
            ExpPerAP = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataLeveladdexpManager
    {
        private static readonly DataLeveladdexpManager s_Instance = new DataLeveladdexpManager();
        public static DataLeveladdexpManager Instance { get { return s_Instance; } }

        private List<DataLeveladdexp> m_DataList = new List<DataLeveladdexp>();
        public List<DataLeveladdexp> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataLeveladdexp data = new DataLeveladdexp();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataLeveladdexp data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataLeveladdexp GetDataByLevel(int key)
        {
            return m_DataList.Find(data => data.Level == key);
        }
    }
}
