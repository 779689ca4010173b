using System.Collections.Generic;

namespace Game
{
    public class DataSkillManager
    {
        private static readonly DataSkillManager s_Instance = new DataSkillManager();
        public static DataSkillManager Instance { get { return s_Instance; } }

        private List<DataSkill> m_DataList = new List<DataSkill>();
        public List<DataSkill> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataSkill data = new DataSkill();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataSkill data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
