using System.Collections.Generic;

namespace Game
{
    public class DataNewserverreward : IDynamicData
    {
        public int ID { get; private set; }
        public int LoginDay { get; private set; }
        public int NeedLv { get; private set; }
        public int Charge { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(LoginDay);
            packet.Write(NeedLv);
            packet.Write(Charge);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            LoginDay = packet.ReadInt32();
            NeedLv = packet.ReadInt32();
            Charge = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataNewserverrewardManager
    {
        private static readonly DataNewserverrewardManager s_Instance = new DataNewserverrewardManager();
        public static DataNewserverrewardManager Instance { get { return s_Instance; } }

        private List<DataNewserverreward> m_DataList = new List<DataNewserverreward>();
        public List<DataNewserverreward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataNewserverreward data = new DataNewserverreward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataNewserverreward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataNewserverreward GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }
    }
}
