using System.Collections.Generic;

namespace Game
{
    public class DataTips : IDynamicData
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

    public class DataTipsManager
    {
        private static readonly DataTipsManager s_Instance = new DataTipsManager();
        public static DataTipsManager Instance { get { return s_Instance; } }

        private List<DataTips> m_DataList = new List<DataTips>();
        public List<DataTips> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataTips data = new DataTips();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataTips data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
