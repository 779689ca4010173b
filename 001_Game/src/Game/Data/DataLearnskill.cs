using System.Collections.Generic;

namespace Game
{
    public class DataLearnskill : IDynamicData
    {
        public int CostMoney { get; private set; }
        public int CostGold { get; private set; }
        public int PlayerLv { get; private set; }
        public List<string> Skill { get; private set; }
        public int StartSkill_Normal { get; private set; }
        public int StartSkill_Devil { get; private set; }
        public int Profession { get; private set; }
        public int SkillGroupID { get; private set; }
        public int SkillGroupLv { get; private set; }
        public string Icon { get; private set; }
        public string SkillGroupName { get; private set; }
        public string Text1 { get; private set; }
        public string Text2 { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(CostMoney);
            packet.Write(CostGold);
            packet.Write(PlayerLv);
            packet.Write(Skill);
            packet.Write(StartSkill_Normal);
            packet.Write(StartSkill_Devil);
            packet.Write(Profession);
            packet.Write(SkillGroupID);
            packet.Write(SkillGroupLv);
            packet.Write(Icon);
            packet.Write(SkillGroupName);
            packet.Write(Text1);
            packet.Write(Text2);
        }

        public void Deserialize(DynamicPacket packet)
        {
            CostMoney = packet.ReadInt32();
            CostGold = packet.ReadInt32();
            PlayerLv = packet.ReadInt32();
            { List<string> v; packet.Read(out v); Skill = v; }
            StartSkill_Normal = packet.ReadInt32();
            StartSkill_Devil = packet.ReadInt32();
            Profession = packet.ReadInt32();
            SkillGroupID = packet.ReadInt32();
            SkillGroupLv = packet.ReadInt32();
            Icon = packet.ReadString();
            SkillGroupName = packet.ReadString();
            Text1 = packet.ReadString();
            Text2 = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            SkillGroupName = reader.GetString(SkillGroupName);
            Text1 = reader.GetString(Text1);
            Text2 = reader.GetString(Text2);
        }
    }

    public class DataLearnskillManager
    {
        private static readonly DataLearnskillManager s_Instance = new DataLearnskillManager();
        public static DataLearnskillManager Instance { get { return s_Instance; } }

        private List<DataLearnskill> m_DataList = new List<DataLearnskill>();
        public List<DataLearnskill> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataLearnskill data = new DataLearnskill();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataLearnskill data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
