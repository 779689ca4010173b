using System.Collections.Generic;

namespace Game
{
    public class DataPetsynthesis : IDynamicData
    {
        public int ID { get; private set; }
        public int Item1Id { get; private set; }
        public int Item1Num { get; private set; }
        public int Item2Id { get; private set; }
        public int Item2Num { get; private set; }
        public int Item3Id { get; private set; }
        public int Item3Num { get; private set; }
        public int Item4Id { get; private set; }
        public int Item4Num { get; private set; }
        public List<int> Item1Produce { get; private set; }
        public List<int> Item2Produce { get; private set; }
        public List<int> Item3Produce { get; private set; }
        public List<int> Item4Produce { get; private set; }
        public int CostMoney { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(Item1Id);
            packet.Write(Item1Num);
            packet.Write(Item2Id);
            packet.Write(Item2Num);
            packet.Write(Item3Id);
            packet.Write(Item3Num);
            packet.Write(Item4Id);
            packet.Write(Item4Num);
            packet.Write(Item1Produce);
            packet.Write(Item2Produce);
            packet.Write(Item3Produce);
            packet.Write(Item4Produce);
            packet.Write(CostMoney);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            Item1Id = packet.ReadInt32();
            Item1Num = packet.ReadInt32();
            Item2Id = packet.ReadInt32();
            Item2Num = packet.ReadInt32();
            Item3Id = packet.ReadInt32();
            Item3Num = packet.ReadInt32();
            Item4Id = packet.ReadInt32();
            Item4Num = packet.ReadInt32();
            Item1Produce = packet.ReadListInt32();
            Item2Produce = packet.ReadListInt32();
            Item3Produce = packet.ReadListInt32();
            Item4Produce = packet.ReadListInt32();
            CostMoney = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataPetsynthesisManager
    {
        private static readonly DataPetsynthesisManager s_Instance = new DataPetsynthesisManager();
        public static DataPetsynthesisManager Instance { get { return s_Instance; } }

        private List<DataPetsynthesis> m_DataList = new List<DataPetsynthesis>();
        public List<DataPetsynthesis> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPetsynthesis data = new DataPetsynthesis();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPetsynthesis data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPetsynthesis GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }
    }
}
