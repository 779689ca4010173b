using System.Collections.Generic;

namespace Game
{
    public class DataImpfightrefreshcost : IDynamicData
    {
        public int Times { get; private set; }
        public int CostMoney { get; private set; }
        public int CostGold { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Times);
            packet.Write(CostMoney);
            packet.Write(CostGold);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Times = packet.ReadInt32();
            CostMoney = packet.ReadInt32();
            CostGold = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataImpfightrefreshcostManager
    {
        private static readonly DataImpfightrefreshcostManager s_Instance = new DataImpfightrefreshcostManager();
        public static DataImpfightrefreshcostManager Instance { get { return s_Instance; } }

        private List<DataImpfightrefreshcost> m_DataList = new List<DataImpfightrefreshcost>();
        public List<DataImpfightrefreshcost> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataImpfightrefreshcost data = new DataImpfightrefreshcost();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataImpfightrefreshcost data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataImpfightrefreshcost GetDataByTimes(int key)
        {
            return m_DataList.Find(data => data.Times == key);
        }
    }
}
