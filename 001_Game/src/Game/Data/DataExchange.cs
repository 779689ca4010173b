using System.Collections.Generic;

namespace Game
{
    public class DataExchange : IDynamicData
    {
        public int TokenId { get; private set; }
        public List<int> GoodsId { get; private set; }
        public int TokenNum { get; private set; }
        public int MainType { get; private set; }
        public int SubType { get; private set; }
        public int SubSubType { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(TokenId);
            packet.Write(GoodsId);
            packet.Write(TokenNum);
            packet.Write(MainType);
            packet.Write(SubType);
            packet.Write(SubSubType);
        }

        public void Deserialize(DynamicPacket packet)
        {
            TokenId = packet.ReadInt32();
            GoodsId = packet.ReadListInt32();
            TokenNum = packet.ReadInt32();
            MainType = packet.ReadInt32();
            SubType = packet.ReadInt32();
            SubSubType = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataExchangeManager
    {
        private static readonly DataExchangeManager s_Instance = new DataExchangeManager();
        public static DataExchangeManager Instance { get { return s_Instance; } }

        private List<DataExchange> m_DataList = new List<DataExchange>();
        public List<DataExchange> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataExchange data = new DataExchange();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataExchange data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
