using System.Collections.Generic;

namespace Game
{
    public class DataTaskpoint : IDynamicData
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

    public class DataTaskpointManager
    {
        private static readonly DataTaskpointManager s_Instance = new DataTaskpointManager();
        public static DataTaskpointManager Instance { get { return s_Instance; } }

        private List<DataTaskpoint> m_DataList = new List<DataTaskpoint>();
        public List<DataTaskpoint> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataTaskpoint data = new DataTaskpoint();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataTaskpoint data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
