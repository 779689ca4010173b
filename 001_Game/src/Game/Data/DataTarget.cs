using System.Collections.Generic;

namespace Game
{
    public class DataTarget : IDynamicData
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

    public class DataTargetManager
    {
        private static readonly DataTargetManager s_Instance = new DataTargetManager();
        public static DataTargetManager Instance { get { return s_Instance; } }

        private List<DataTarget> m_DataList = new List<DataTarget>();
        public List<DataTarget> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataTarget data = new DataTarget();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataTarget data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
