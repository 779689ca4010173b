using System.Collections.Generic;

namespace Game
{
    public class DataPethuntingprice : IDynamicData
    {
        public int ExtraTimes { get; private set; }
        public int NeedGold { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ExtraTimes);
            packet.Write(NeedGold);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ExtraTimes = packet.ReadInt32();
            NeedGold = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataPethuntingpriceManager
    {
        private static readonly DataPethuntingpriceManager s_Instance = new DataPethuntingpriceManager();
        public static DataPethuntingpriceManager Instance { get { return s_Instance; } }

        private List<DataPethuntingprice> m_DataList = new List<DataPethuntingprice>();
        public List<DataPethuntingprice> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPethuntingprice data = new DataPethuntingprice();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPethuntingprice data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPethuntingprice GetDataByExtraTimes(int key)
        {
            return m_DataList.Find(data => data.ExtraTimes == key);
        }
    }
}
