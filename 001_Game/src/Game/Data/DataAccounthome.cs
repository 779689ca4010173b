using System.Collections.Generic;

namespace Game
{
    public class DataAccounthome : IDynamicData
    {
        public int PlatformId { get; private set; }
        public int AccountHome { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(PlatformId);
            packet.Write(AccountHome);
        }

        public void Deserialize(DynamicPacket packet)
        {
            PlatformId = packet.ReadInt32();
            AccountHome = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataAccounthomeManager
    {
        private static readonly DataAccounthomeManager s_Instance = new DataAccounthomeManager();
        public static DataAccounthomeManager Instance { get { return s_Instance; } }

        private List<DataAccounthome> m_DataList = new List<DataAccounthome>();
        public List<DataAccounthome> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataAccounthome data = new DataAccounthome();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataAccounthome data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataAccounthome GetDataByPlatformId(int key)
        {
            return m_DataList.Find(data => data.PlatformId == key);
        }
    }
}
