using System.Collections.Generic;

namespace Game
{
    public class DataPassiveskill : IDynamicData
    {
        public int Add_Attack { get; private set; }
        public int Add_Defence { get; private set; }
        public int Add_MaxHP { get; private set; }
        public int Add_Destroy { get; private set; }
        public int Add_Hit { get; private set; }
        public int Add_Dodge { get; private set; }
        public int Add_CriticalOdds { get; private set; }
        public int Add_CriticalOddsSub { get; private set; }
        public int Power { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Add_Attack);
            packet.Write(Add_Defence);
            packet.Write(Add_MaxHP);
            packet.Write(Add_Destroy);
            packet.Write(Add_Hit);
            packet.Write(Add_Dodge);
            packet.Write(Add_CriticalOdds);
            packet.Write(Add_CriticalOddsSub);
            packet.Write(Power);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Add_Attack = packet.ReadInt32();
            Add_Defence = packet.ReadInt32();
            Add_MaxHP = packet.ReadInt32();
            Add_Destroy = packet.ReadInt32();
            Add_Hit = packet.ReadInt32();
            Add_Dodge = packet.ReadInt32();
            Add_CriticalOdds = packet.ReadInt32();
            Add_CriticalOddsSub = packet.ReadInt32();
            Power = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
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
