using System.Collections.Generic;

namespace Game
{
    public class DataGuildfire : IDynamicData
    {

        public void Serialize(DynamicPacket packet)
        {
        }

        public void Deserialize(DynamicPacket packet)
        {
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataGuildfireManager
    {
        private static readonly DataGuildfireManager s_Instance = new DataGuildfireManager();
        public static DataGuildfireManager Instance { get { return s_Instance; } }

        private List<DataGuildfire> m_DataList = new List<DataGuildfire>();
        public List<DataGuildfire> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuildfire data = new DataGuildfire();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuildfire data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
