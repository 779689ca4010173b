using System.Collections.Generic;

namespace Game
{
    public class DataRecharge : IDynamicData
    {
        public string ProductID { get; private set; }
        public string ProductIDHD { get; private set; }
        public int RechargeMoney { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ProductID);
            packet.Write(ProductIDHD);
            packet.Write(RechargeMoney);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ProductID = packet.ReadString();
            ProductIDHD = packet.ReadString();
            RechargeMoney = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataRechargeManager
    {
        private static readonly DataRechargeManager s_Instance = new DataRechargeManager();
        public static DataRechargeManager Instance { get { return s_Instance; } }

        private List<DataRecharge> m_DataList = new List<DataRecharge>();
        public List<DataRecharge> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataRecharge data = new DataRecharge();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataRecharge data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataRecharge GetDataByProductID(string key)
        {
            return m_DataList.Find(data => data.ProductID == key);
        }
    }
}
