using System.Collections.Generic;

namespace Game
{
    public class DataHolyequip : IDynamicData
    {
        public int ID { get; private set; }
        public string Type { get; private set; }
        public int[] Slot_BoostLv { get; private set; }
        public int SlotNum { get; private set; }
        public List<string> Attr_Type { get; private set; }
        public List<int> Attr_GrowthMin { get; private set; }
        public List<int> Attr_GrowthMax { get; private set; }
        public List<int> Attr_BaseValue { get; private set; }
        public int Star { get; private set; }
        public int NextStarItemID { get; private set; }
        public List<int> StarUpCostItem { get; private set; }
        public int RecastCostMoney { get; private set; }
        public List<int> RecastCostItem1 { get; private set; }
        public List<int> RecastCostItem2 { get; private set; }
        public List<int> AdvanceRecastCostItem { get; private set; }
        public int SkillLibID { get; private set; }
        public List<int> ReturnItem { get; private set; }
        public string TalentText { get; private set; }
        public string BackGroundText { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(Type);
            packet.Write(Slot_BoostLv);
            packet.Write(SlotNum);
            packet.Write(Attr_Type);
            packet.Write(Attr_GrowthMin);
            packet.Write(Attr_GrowthMax);
            packet.Write(Attr_BaseValue);
            packet.Write(Star);
            packet.Write(NextStarItemID);
            packet.Write(StarUpCostItem);
            packet.Write(RecastCostMoney);
            packet.Write(RecastCostItem1);
            packet.Write(RecastCostItem2);
            packet.Write(AdvanceRecastCostItem);
            packet.Write(SkillLibID);
            packet.Write(ReturnItem);
            packet.Write(TalentText);
            packet.Write(BackGroundText);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            Type = packet.ReadString();
            Slot_BoostLv = packet.ReadInts();
            SlotNum = packet.ReadInt32();
            { List<string> v; packet.Read(out v); Attr_Type = v; }
            Attr_GrowthMin = packet.ReadListInt32();
            Attr_GrowthMax = packet.ReadListInt32();
            Attr_BaseValue = packet.ReadListInt32();
            Star = packet.ReadInt32();
            NextStarItemID = packet.ReadInt32();
            StarUpCostItem = packet.ReadListInt32();
            RecastCostMoney = packet.ReadInt32();
            RecastCostItem1 = packet.ReadListInt32();
            RecastCostItem2 = packet.ReadListInt32();
            AdvanceRecastCostItem = packet.ReadListInt32();
            SkillLibID = packet.ReadInt32();
            ReturnItem = packet.ReadListInt32();
            TalentText = packet.ReadString();
            BackGroundText = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            TalentText = reader.GetString(TalentText);
            BackGroundText = reader.GetString(BackGroundText);
        }
    }

    public class DataHolyequipManager
    {
        private static readonly DataHolyequipManager s_Instance = new DataHolyequipManager();
        public static DataHolyequipManager Instance { get { return s_Instance; } }

        private List<DataHolyequip> m_DataList = new List<DataHolyequip>();
        public List<DataHolyequip> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataHolyequip data = new DataHolyequip();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataHolyequip data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
