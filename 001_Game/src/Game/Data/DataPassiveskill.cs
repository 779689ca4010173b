using System.Collections.Generic;

namespace Game
{
    public class DataPassiveskill : IDynamicData
    {
        public int RangeMin { get; private set; }
        public int RangeMax { get; private set; }
        public int Power { get; private set; }
        public int Add_Attack { get; private set; }
        public int Add_Defence { get; private set; }
        public int Add_MaxHP { get; private set; }
        public int Add_Destroy { get; private set; }
        public int Add_Hit { get; private set; }
        public int Add_Dodge { get; private set; }
        public int Add_CriticalOdds { get; private set; }
        public int Add_CriticalOddsSub { get; private set; }
        public int SkillEffect { get; private set; }
        public int TargetEffect { get; private set; }
        public int BombActID { get; private set; }
        public int CDTime { get; private set; }
        public bool IsNormal { get; private set; }
        public int SkillID { get; private set; }
        public int Level { get; private set; }
        public string SkillName { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(RangeMin);
            packet.Write(RangeMax);
            packet.Write(Power);
            packet.Write(Add_Attack);
            packet.Write(Add_Defence);
            packet.Write(Add_MaxHP);
            packet.Write(Add_Destroy);
            packet.Write(Add_Hit);
            packet.Write(Add_Dodge);
            packet.Write(Add_CriticalOdds);
            packet.Write(Add_CriticalOddsSub);
            packet.Write(SkillEffect);
            packet.Write(TargetEffect);
            packet.Write(BombActID);
            packet.Write(CDTime);
            packet.Write(IsNormal);
            packet.Write(SkillID);
            packet.Write(Level);
            packet.Write(SkillName);
        }

        public void Deserialize(DynamicPacket packet)
        {
            RangeMin = packet.ReadInt32();
            RangeMax = packet.ReadInt32();
            Power = packet.ReadInt32();
            Add_Attack = packet.ReadInt32();
            Add_Defence = packet.ReadInt32();
            Add_MaxHP = packet.ReadInt32();
            Add_Destroy = packet.ReadInt32();
            Add_Hit = packet.ReadInt32();
            Add_Dodge = packet.ReadInt32();
            Add_CriticalOdds = packet.ReadInt32();
            Add_CriticalOddsSub = packet.ReadInt32();
            SkillEffect = packet.ReadInt32();
            TargetEffect = packet.ReadInt32();
            BombActID = packet.ReadInt32();
            CDTime = packet.ReadInt32();
            IsNormal = packet.ReadBoolean();
            SkillID = packet.ReadInt32();
            Level = packet.ReadInt32();
            SkillName = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            SkillName = reader.GetString(SkillName);
        }
    }

    public class DataPassiveskillManager
    {
        private static readonly DataPassiveskillManager s_Instance = new DataPassiveskillManager();
        public static DataPassiveskillManager Instance { get { return s_Instance; } }

        private List<DataPassiveskill> m_DataList = new List<DataPassiveskill>();
        public List<DataPassiveskill> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPassiveskill data = new DataPassiveskill();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPassiveskill data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
