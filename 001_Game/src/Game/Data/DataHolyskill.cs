using System.Collections.Generic;

namespace Game
{
    public class DataHolyskill : IDynamicData
    {
        public int HolySkillID { get; private set; }
        public string HolySkillName { get; private set; }
        public string Info { get; private set; }
        public List<int> PassiveSkillID1 { get; private set; }
        public List<int> PassiveSkillID2 { get; private set; }
        public List<int> PassiveSkillID3 { get; private set; }
        public List<int> PassiveSkillID4 { get; private set; }
        public List<int> PassiveSkillID5 { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(HolySkillID);
            packet.Write(HolySkillName);
            packet.Write(Info);
            packet.Write(PassiveSkillID1);
            packet.Write(PassiveSkillID2);
            packet.Write(PassiveSkillID3);
            packet.Write(PassiveSkillID4);
            packet.Write(PassiveSkillID5);
        }

        public void Deserialize(DynamicPacket packet)
        {
            HolySkillID = packet.ReadInt32();
            HolySkillName = packet.ReadString();
            Info = packet.ReadString();
            PassiveSkillID1 = packet.ReadListInt32();
            PassiveSkillID2 = packet.ReadListInt32();
            PassiveSkillID3 = packet.ReadListInt32();
            PassiveSkillID4 = packet.ReadListInt32();
            PassiveSkillID5 = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            HolySkillName = reader.GetString(HolySkillName);
            Info = reader.GetString(Info);
        }
    }

    public class DataHolyskillManager
    {
        private static readonly DataHolyskillManager s_Instance = new DataHolyskillManager();
        public static DataHolyskillManager Instance { get { return s_Instance; } }

        private List<DataHolyskill> m_DataList = new List<DataHolyskill>();
        public List<DataHolyskill> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataHolyskill data = new DataHolyskill();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataHolyskill data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataHolyskill GetDataByHolySkillID(int key)
        {
            return m_DataList.Find(data => data.HolySkillID == key);
        }
    }
}
