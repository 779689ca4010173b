using System.Collections.Generic;

namespace Game
{
    public class DataEquip : IDynamicData
    {
        public int ItemID { get; private set; }
        public string EquipType { get; private set; }
        public int Attack { get; private set; }
        public int Defense { get; private set; }
        public int MaxHP { get; private set; }
        public int Destroy { get; private set; }
        public int Hit { get; private set; }
        public int Dodge { get; private set; }
        public int SetID { get; private set; }
        public List<string> Attr { get; private set; }
        public List<int> AttrValue { get; private set; }
        public int StarUpAttr { get; private set; }
        public string AddSkill { get; private set; }
        public int LevelNeed { get; private set; }
        public int ProfessionalNeed { get; private set; }
        public int RandQuality { get; private set; }
        public int ReturnMoney { get; private set; }
        public int ReturnItem { get; private set; }
        public int ReturnItemNum { get; private set; }
        public int InheritGold { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ItemID);
            packet.Write(EquipType);
            packet.Write(Attack);
            packet.Write(Defense);
            packet.Write(MaxHP);
            packet.Write(Destroy);
            packet.Write(Hit);
            packet.Write(Dodge);
            packet.Write(SetID);
            packet.Write(Attr);
            packet.Write(AttrValue);
            packet.Write(StarUpAttr);
            packet.Write(AddSkill);
            packet.Write(LevelNeed);
            packet.Write(ProfessionalNeed);
            packet.Write(RandQuality);
            packet.Write(ReturnMoney);
            packet.Write(ReturnItem);
            packet.Write(ReturnItemNum);
            packet.Write(InheritGold);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ItemID = packet.ReadInt32();
            EquipType = packet.ReadString();
            Attack = packet.ReadInt32();
            Defense = packet.ReadInt32();
            MaxHP = packet.ReadInt32();
            Destroy = packet.ReadInt32();
            Hit = packet.ReadInt32();
            Dodge = packet.ReadInt32();
            SetID = packet.ReadInt32();
            { List<string> v; packet.Read(out v); Attr = v; }
            AttrValue = packet.ReadListInt32();
            StarUpAttr = packet.ReadInt32();
            AddSkill = packet.ReadString();
            LevelNeed = packet.ReadInt32();
            ProfessionalNeed = packet.ReadInt32();
            RandQuality = packet.ReadInt32();
            ReturnMoney = packet.ReadInt32();
            ReturnItem = packet.ReadInt32();
            ReturnItemNum = packet.ReadInt32();
            InheritGold = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataEquipManager
    {
        private static readonly DataEquipManager s_Instance = new DataEquipManager();
        public static DataEquipManager Instance { get { return s_Instance; } }

        private List<DataEquip> m_DataList = new List<DataEquip>();
        public List<DataEquip> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataEquip data = new DataEquip();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataEquip data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
