using System.Collections.Generic;

namespace Game
{
    public class DataPetequip : IDynamicData
    {
        public int ID { get; private set; }
        public int Attack { get; private set; }
        public int Defense { get; private set; }
        public int MaxHP { get; private set; }
        public int Destroy { get; private set; }
        public int ReturnId { get; private set; }
        public int ReturnNum { get; private set; }
        public int NeedPetLevel { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(Attack);
            packet.Write(Defense);
            packet.Write(MaxHP);
            packet.Write(Destroy);
            packet.Write(ReturnId);
            packet.Write(ReturnNum);
            packet.Write(NeedPetLevel);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            Attack = packet.ReadInt32();
            Defense = packet.ReadInt32();
            MaxHP = packet.ReadInt32();
            Destroy = packet.ReadInt32();
            ReturnId = packet.ReadInt32();
            ReturnNum = packet.ReadInt32();
            NeedPetLevel = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataPetequipManager
    {
        private static readonly DataPetequipManager s_Instance = new DataPetequipManager();
        public static DataPetequipManager Instance { get { return s_Instance; } }

        private List<DataPetequip> m_DataList = new List<DataPetequip>();
        public List<DataPetequip> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPetequip data = new DataPetequip();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPetequip data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
