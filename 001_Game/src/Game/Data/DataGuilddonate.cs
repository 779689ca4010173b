using System.Collections.Generic;

namespace Game
{
    public class DataGuilddonate : IDynamicData
    {
        public int DonateType { get; private set; }
        public int CostMoney { get; private set; }
        public int Medal { get; private set; }
        public int Contribution { get; private set; }
        public int Guildfunds { get; private set; }
        public int TimesLimit { get; private set; }
        public int CostGold { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(DonateType);
            packet.Write(CostMoney);
            packet.Write(Medal);
            packet.Write(Contribution);
            packet.Write(Guildfunds);
            packet.Write(TimesLimit);
            packet.Write(CostGold);
        }

        public void Deserialize(DynamicPacket packet)
        {
            DonateType = packet.ReadInt32();
            CostMoney = packet.ReadInt32();
            Medal = packet.ReadInt32();
            Contribution = packet.ReadInt32();
            Guildfunds = packet.ReadInt32();
            TimesLimit = packet.ReadInt32();
            CostGold = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataGuilddonateManager
    {
        private static readonly DataGuilddonateManager s_Instance = new DataGuilddonateManager();
        public static DataGuilddonateManager Instance { get { return s_Instance; } }

        private List<DataGuilddonate> m_DataList = new List<DataGuilddonate>();
        public List<DataGuilddonate> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuilddonate data = new DataGuilddonate();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuilddonate data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataGuilddonate GetDataByDonateType(int key)
        {
            return m_DataList.Find(data => data.DonateType == key);
        }
    }
}
