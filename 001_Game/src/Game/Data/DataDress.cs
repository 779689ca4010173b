using System.Collections.Generic;

namespace Game
{
    public class DataDress : IDynamicData
    {
        public int Limit { get; private set; }
        public int ModelID { get; private set; }
        public int Effect { get; private set; }
        public List<int> Profession { get; private set; }
        public int DressID { get; private set; }
        public int UIEffect { get; private set; }
        public int Attack { get; private set; }
        public int Defense { get; private set; }
        public int MaxHP { get; private set; }
        public int Destroy { get; private set; }
        public int Hit { get; private set; }
        public int Dodge { get; private set; }
        public int DressLv { get; private set; }
        public int NeedVipLv { get; private set; }
        public string Icon { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Limit);
            packet.Write(ModelID);
            packet.Write(Effect);
            packet.Write(Profession);
            packet.Write(DressID);
            packet.Write(UIEffect);
            packet.Write(Attack);
            packet.Write(Defense);
            packet.Write(MaxHP);
            packet.Write(Destroy);
            packet.Write(Hit);
            packet.Write(Dodge);
            packet.Write(DressLv);
            packet.Write(NeedVipLv);
            packet.Write(Icon);
            packet.Write(Name);
            packet.Write(Description);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Limit = packet.ReadInt32();
            ModelID = packet.ReadInt32();
            Effect = packet.ReadInt32();
            Profession = packet.ReadListInt32();
            DressID = packet.ReadInt32();
            UIEffect = packet.ReadInt32();
            Attack = packet.ReadInt32();
            Defense = packet.ReadInt32();
            MaxHP = packet.ReadInt32();
            Destroy = packet.ReadInt32();
            Hit = packet.ReadInt32();
            Dodge = packet.ReadInt32();
            DressLv = packet.ReadInt32();
            NeedVipLv = packet.ReadInt32();
            Icon = packet.ReadString();
            Name = packet.ReadString();
            Description = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Name = reader.GetString(Name);
            Description = reader.GetString(Description);
        }
    }

    public class DataDressManager
    {
        private static readonly DataDressManager s_Instance = new DataDressManager();
        public static DataDressManager Instance { get { return s_Instance; } }

        private List<DataDress> m_DataList = new List<DataDress>();
        public List<DataDress> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataDress data = new DataDress();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataDress data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataDress GetDataByDressID(long key)
        {
            return m_DataList.Find(data => data.DressID == key);
        }

        public List<DataDress> GetDataListByLimit(int key)
        {
            return m_DataList.FindAll(data => data.Limit == key);
        }
    }
}
