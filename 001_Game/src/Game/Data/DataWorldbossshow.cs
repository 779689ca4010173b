using System.Collections.Generic;

namespace Game
{
    public class DataWorldbossshow : IDynamicData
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

    public class DataWorldbossshowManager
    {
        private static readonly DataWorldbossshowManager s_Instance = new DataWorldbossshowManager();
        public static DataWorldbossshowManager Instance { get { return s_Instance; } }

        private List<DataWorldbossshow> m_DataList = new List<DataWorldbossshow>();
        public List<DataWorldbossshow> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataWorldbossshow data = new DataWorldbossshow();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataWorldbossshow data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
