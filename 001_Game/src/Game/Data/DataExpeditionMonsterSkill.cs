using System.Collections.Generic;

namespace Game
{
    public class DataExpeditionMonsterSkill : IDynamicData
    {
        public int SkillID { get; private set; }
        public List<int> ConditionType { get; private set; }
        public int CombatRevise { get; private set; }
        public int ExploreRevise { get; private set; }
        public int WisdomRevise { get; private set; }
        public int SkillLevel { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(SkillID);
            packet.Write(ConditionType);
            packet.Write(CombatRevise);
            packet.Write(ExploreRevise);
            packet.Write(WisdomRevise);
            packet.Write(SkillLevel);
        }

        public void Deserialize(DynamicPacket packet)
        {
            SkillID = packet.ReadInt32();
            ConditionType = packet.ReadListInt32();
            CombatRevise = packet.ReadInt32();
            ExploreRevise = packet.ReadInt32();
            WisdomRevise = packet.ReadInt32();
            SkillLevel = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataExpeditionMonsterSkillManager
    {
        private static readonly DataExpeditionMonsterSkillManager s_Instance = new DataExpeditionMonsterSkillManager();
        public static DataExpeditionMonsterSkillManager Instance { get { return s_Instance; } }

        private List<DataExpeditionMonsterSkill> m_DataList = new List<DataExpeditionMonsterSkill>();
        public List<DataExpeditionMonsterSkill> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataExpeditionMonsterSkill data = new DataExpeditionMonsterSkill();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataExpeditionMonsterSkill data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataExpeditionMonsterSkill> GetDataListBySkillID(int key)
        {
            return m_DataList.FindAll(data => data.SkillID == key);
        }
    }
}
