using System.Collections.Generic;

namespace Game
{
    public class DataEquiprecommend : IDynamicData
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

    public class DataEquiprecommendManager
    {
        private static readonly DataEquiprecommendManager s_Instance = new DataEquiprecommendManager();
        public static DataEquiprecommendManager Instance { get { return s_Instance; } }

        private List<DataEquiprecommend> m_DataList = new List<DataEquiprecommend>();
        public List<DataEquiprecommend> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataEquiprecommend data = new DataEquiprecommend();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataEquiprecommend data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
