using System.Collections.Generic;

namespace Game
{
    public class DataSkillposition : IDynamicData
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

    public class DataSkillpositionManager
    {
        private static readonly DataSkillpositionManager s_Instance = new DataSkillpositionManager();
        public static DataSkillpositionManager Instance { get { return s_Instance; } }

        private List<DataSkillposition> m_DataList = new List<DataSkillposition>();
        public List<DataSkillposition> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataSkillposition data = new DataSkillposition();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataSkillposition data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
