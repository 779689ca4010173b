using System.Collections.Generic;

namespace Game
{
    public class DataGuildskill : IDynamicData
    {
        public int BuildingID { get; private set; }
        public int SkillID { get; private set; }
        public int SkillLv { get; private set; }
        public int CostMedal { get; private set; }
        public int GuildSkillIndex { get; private set; }
        public string SkillName { get; private set; }
        public string Text { get; private set; }
        public string Icon { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(BuildingID);
            packet.Write(SkillID);
            packet.Write(SkillLv);
            packet.Write(CostMedal);
            packet.Write(GuildSkillIndex);
            packet.Write(SkillName);
            packet.Write(Text);
            packet.Write(Icon);
        }

        public void Deserialize(DynamicPacket packet)
        {
            BuildingID = packet.ReadInt32();
            SkillID = packet.ReadInt32();
            SkillLv = packet.ReadInt32();
            CostMedal = packet.ReadInt32();
            GuildSkillIndex = packet.ReadInt32();
            SkillName = packet.ReadString();
            Text = packet.ReadString();
            Icon = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            SkillName = reader.GetString(SkillName);
            Text = reader.GetString(Text);
        }
    }

    public class DataGuildskillManager
    {
        private static readonly DataGuildskillManager s_Instance = new DataGuildskillManager();
        public static DataGuildskillManager Instance { get { return s_Instance; } }

        private List<DataGuildskill> m_DataList = new List<DataGuildskill>();
        public List<DataGuildskill> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuildskill data = new DataGuildskill();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuildskill data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataGuildskill GetDataBySkillID(int key)
        {
            return m_DataList.Find(data => data.SkillID == key);
        }

        public List<DataGuildskill> GetDataListByGuildSkillIndex(int key)
        {
            return m_DataList.FindAll(data => data.GuildSkillIndex == key);
        }
    }
}
