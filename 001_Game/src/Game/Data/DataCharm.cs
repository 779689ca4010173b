using System.Collections.Generic;

namespace Game
{
    public class DataCharm : IDynamicData
    {
        public int CharmType { get; private set; }
        public int ID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(CharmType);
            packet.Write(ID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            CharmType = packet.ReadInt32();
            ID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataCharmManager
    {
        private static readonly DataCharmManager s_Instance = new DataCharmManager();
        public static DataCharmManager Instance { get { return s_Instance; } }

        private List<DataCharm> m_DataList = new List<DataCharm>();
        public List<DataCharm> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataCharm data = new DataCharm();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataCharm data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataCharm> GetDataListByCharmType(int key)
        {
            return m_DataList.FindAll(data => data.CharmType == key);
        }
    }
}
