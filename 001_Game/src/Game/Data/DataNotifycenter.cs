using System.Collections.Generic;

namespace Game
{
    public class DataNotifycenter : IDynamicData
    {
        public int LimitLevel { get; private set; }
        public int System { get; private set; }
        public int ID { get; private set; }
        public string Tip { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(LimitLevel);
            packet.Write(System);
            packet.Write(ID);
            packet.Write(Tip);
        }

        public void Deserialize(DynamicPacket packet)
        {
            LimitLevel = packet.ReadInt32();
            System = packet.ReadInt32();
            ID = packet.ReadInt32();
            Tip = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Tip = reader.GetString(Tip);
        }
    }

    public class DataNotifycenterManager
    {
        private static readonly DataNotifycenterManager s_Instance = new DataNotifycenterManager();
        public static DataNotifycenterManager Instance { get { return s_Instance; } }

        private List<DataNotifycenter> m_DataList = new List<DataNotifycenter>();
        public List<DataNotifycenter> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataNotifycenter data = new DataNotifycenter();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataNotifycenter data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataNotifycenter GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }
    }
}
