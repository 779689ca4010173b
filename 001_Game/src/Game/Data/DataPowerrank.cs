using System.Collections.Generic;

namespace Game
{
    public class DataPowerrank : IDynamicData
    {
        public int LvUpPower { get; private set; }
        public int Rank { get; private set; }
        public string RankName { get; private set; }
        public int[] LvUpItemID { get; private set; }
        public List<int> LvUpItemNum { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(LvUpPower);
            packet.Write(Rank);
            packet.Write(RankName);
            packet.Write(LvUpItemID);
            packet.Write(LvUpItemNum);
        }

        public void Deserialize(DynamicPacket packet)
        {
            LvUpPower = packet.ReadInt32();
            Rank = packet.ReadInt32();
            RankName = packet.ReadString();
            LvUpItemID = packet.ReadInts();
            LvUpItemNum = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            RankName = reader.GetString(RankName);
        }
    }

    public class DataPowerrankManager
    {
        private static readonly DataPowerrankManager s_Instance = new DataPowerrankManager();
        public static DataPowerrankManager Instance { get { return s_Instance; } }

        private List<DataPowerrank> m_DataList = new List<DataPowerrank>();
        public List<DataPowerrank> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPowerrank data = new DataPowerrank();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPowerrank data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPowerrank GetDataByRank(int key)
        {
            return m_DataList.Find(data => data.Rank == key);
        }
    }
}
