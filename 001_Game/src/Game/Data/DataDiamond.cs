using System.Collections.Generic;

namespace Game
{
    public class DataDiamond : IDynamicData
    {
        // Values of Type: diamonds bought for money, or a month card.
        public static class DataDiamondType
        {
            public const int DataDiamondType_RMB = 1;
            public const int DataDiamondType_MonthCard = 2;
        }

        public string ProductId { get; private set; }
        public float NeedRmb { get; private set; }
        public int Type { get; private set; }
        public string Recharge { get; private set; }
        public int Index { get; private set; }
        public int UsualRecharge { get; private set; }
        public int FirstRecharge { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ProductId);
            packet.Write(NeedRmb);
            packet.Write(Type);
            packet.Write(Recharge);
            packet.Write(Index);
            packet.Write(UsualRecharge);
            packet.Write(FirstRecharge);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ProductId = packet.ReadString();
            NeedRmb = packet.ReadFloat();
            Type = packet.ReadInt32();
            Recharge = packet.ReadString();
            Index = packet.ReadInt32();
            UsualRecharge = packet.ReadInt32();
            FirstRecharge = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataDiamondManager
    {
        private static readonly DataDiamondManager s_Instance = new DataDiamondManager();
        public static DataDiamondManager Instance { get { return s_Instance; } }

        private List<DataDiamond> m_DataList = new List<DataDiamond>();
        public List<DataDiamond> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataDiamond data = new DataDiamond();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataDiamond data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataDiamond GetDataByIndex(int key)
        {
            return m_DataList.Find(data => data.Index == key);
        }
    }
}
