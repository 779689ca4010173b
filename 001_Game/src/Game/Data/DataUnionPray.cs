using System.Collections.Generic;

namespace Game
{
    public class DataUnionPray : IDynamicData
    {
        public int ID { get; private set; }
        public int Item { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(Item);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            Item = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataUnionPrayManager
    {
        private static readonly DataUnionPrayManager s_Instance = new DataUnionPrayManager();
        public static DataUnionPrayManager Instance { get { return s_Instance; } }

        private List<DataUnionPray> m_DataList = new List<DataUnionPray>();
        public List<DataUnionPray> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataUnionPray data = new DataUnionPray();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataUnionPray data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataUnionPray> GetDataListByID(int key)
        {
            return m_DataList.FindAll(data => data.ID == key);
        }
    }
}
