using System.Collections.Generic;

namespace Game
{
    public class DataHolyboost : IDynamicData
    {
        public int BoostLv { get; private set; }
        public int CostMoney { get; private set; }
        public List<int> CostItem1 { get; private set; }
        public List<int> CostItem2 { get; private set; }
        public float GrowthRate { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(BoostLv);
            packet.Write(CostMoney);
            packet.Write(CostItem1);
            packet.Write(CostItem2);
            packet.Write(GrowthRate);
        }

        public void Deserialize(DynamicPacket packet)
        {
            BoostLv = packet.ReadInt32();
            CostMoney = packet.ReadInt32();
            CostItem1 = packet.ReadListInt32();
            CostItem2 = packet.ReadListInt32();
            GrowthRate = packet.ReadFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataHolyboostManager
    {
        private static readonly DataHolyboostManager s_Instance = new DataHolyboostManager();
        public static DataHolyboostManager Instance { get { return s_Instance; } }

        private List<DataHolyboost> m_DataList = new List<DataHolyboost>();
        public List<DataHolyboost> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataHolyboost data = new DataHolyboost();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataHolyboost data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataHolyboost GetDataByBoostLv(int key)
        {
            return m_DataList.Find(data => data.BoostLv == key);
        }
    }
}
