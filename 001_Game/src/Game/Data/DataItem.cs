using System.Collections.Generic;

namespace Game
{
    public class DataItem : IDynamicData
    {
        public int Quality { get; private set; }
        public string IconFile { get; private set; }
        public string ItemName { get; private set; }
        public string ItemType { get; private set; }
        public int ID { get; private set; }
        public int TradeType1 { get; private set; }
        public int TradeType2 { get; private set; }
        public float UseSingTime { get; private set; }
        public int ColdDownType { get; private set; }
        public float ColdDownTime { get; private set; }
        public int ItemLevel { get; private set; }
        public bool IsExclusive { get; private set; }
        public string Description { get; private set; }
        public bool CanSold { get; private set; }
        public bool OtherCanReturn { get; private set; }
        public string ItemSubType { get; private set; }
        public bool IsAskUse { get; private set; }
        public int OtherReturnItemID { get; private set; }
        public int OtherReturnItemNum { get; private set; }
        public int Value { get; private set; }
        public bool QuickUse { get; private set; }
        public int PriceFloor { get; private set; }
        public int PriceCeiling { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Quality);
            packet.Write(IconFile);
            packet.Write(ItemName);
            packet.Write(ItemType);
            packet.Write(ID);
            packet.Write(TradeType1);
            packet.Write(TradeType2);
            packet.Write(UseSingTime);
            packet.Write(ColdDownType);
            packet.Write(ColdDownTime);
            packet.Write(ItemLevel);
            packet.Write(IsExclusive);
            packet.Write(Description);
            packet.Write(CanSold);
            packet.Write(OtherCanReturn);
            packet.Write(ItemSubType);
            packet.Write(IsAskUse);
            packet.Write(OtherReturnItemID);
            packet.Write(OtherReturnItemNum);
            packet.Write(Value);
            packet.Write(QuickUse);
            packet.Write(PriceFloor);
            packet.Write(PriceCeiling);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Quality = packet.ReadInt32();
            IconFile = packet.ReadString();
            ItemName = packet.ReadString();
            ItemType = packet.ReadString();
            ID = packet.ReadInt32();
            TradeType1 = packet.ReadInt32();
            TradeType2 = packet.ReadInt32();
            UseSingTime = packet.ReadFloat();
            ColdDownType = packet.ReadInt32();
            ColdDownTime = packet.ReadFloat();
            ItemLevel = packet.ReadInt32();
            IsExclusive = packet.ReadBoolean();
            Description = packet.ReadString();
            CanSold = packet.ReadBoolean();
            OtherCanReturn = packet.ReadBoolean();
            ItemSubType = packet.ReadString();
            IsAskUse = packet.ReadBoolean();
            OtherReturnItemID = packet.ReadInt32();
            OtherReturnItemNum = packet.ReadInt32();
            Value = packet.ReadInt32();
            QuickUse = packet.ReadBoolean();
            PriceFloor = packet.ReadInt32();
            PriceCeiling = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            ItemName = reader.GetString(ItemName);
            Description = reader.GetString(Description);
        }
    }

    public class DataItemManager
    {
        private static readonly DataItemManager s_Instance = new DataItemManager();
        public static DataItemManager Instance { get { return s_Instance; } }

        private List<DataItem> m_DataList = new List<DataItem>();
        public List<DataItem> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataItem data = new DataItem();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataItem data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataItem GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }
    }
}
