using System.Collections.Generic;

namespace Game
{
    public class DataMagic : IDynamicData
    {
        public int Level { get; private set; }
        public int MaxHP { get; private set; }
        public int Attack { get; private set; }
        public int Defense { get; private set; }
        public int Destroy { get; private set; }
        public int Hit { get; private set; }
        public int Dodge { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Level);
            packet.Write(MaxHP);
            packet.Write(Attack);
            packet.Write(Defense);
            packet.Write(Destroy);
            packet.Write(Hit);
            packet.Write(Dodge);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Level = packet.ReadInt32();
            MaxHP = packet.ReadInt32();
            Attack = packet.ReadInt32();
            Defense = packet.ReadInt32();
            Destroy = packet.ReadInt32();
            Hit = packet.ReadInt32();
            Dodge = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataMagicManager
    {
        private static readonly DataMagicManager s_Instance = new DataMagicManager();
        public static DataMagicManager Instance { get { return s_Instance; } }

        private List<DataMagic> m_DataList = new List<DataMagic>();
        public List<DataMagic> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataMagic data = new DataMagic();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataMagic data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataMagic GetDataByLevel(int key)
        {
            return m_DataList.Find(data => data.Level == key);
        }
    }
}
