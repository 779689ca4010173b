using System.Collections.Generic;

namespace Game
{
    public class DataDevilgrowth : IDynamicData
    {
        public int ForceID { get; private set; }
        public int Rank { get; private set; }
        public int Star { get; private set; }
        public int AddMaxHP { get; private set; }
        public int AddAttack { get; private set; }
        public int AddDenfense { get; private set; }
        public int AddDestroy { get; private set; }
        public int AddHit { get; private set; }
        public int AddDodge { get; private set; }
        public int NeedLv { get; private set; }
        public int CostItemID { get; private set; }
        public int CostItemNum { get; private set; }
        public int CostMoney { get; private set; }
        public string UnActiveText { get; private set; }
        public string NextStarText { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ForceID);
            packet.Write(Rank);
            packet.Write(Star);
            packet.Write(AddMaxHP);
            packet.Write(AddAttack);
            packet.Write(AddDenfense);
            packet.Write(AddDestroy);
            packet.Write(AddHit);
            packet.Write(AddDodge);
            packet.Write(NeedLv);
            packet.Write(CostItemID);
            packet.Write(CostItemNum);
            packet.Write(CostMoney);
            packet.Write(UnActiveText);
            packet.Write(NextStarText);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ForceID = packet.ReadInt32();
            Rank = packet.ReadInt32();
            Star = packet.ReadInt32();
            AddMaxHP = packet.ReadInt32();
            AddAttack = packet.ReadInt32();
            AddDenfense = packet.ReadInt32();
            AddDestroy = packet.ReadInt32();
            AddHit = packet.ReadInt32();
            AddDodge = packet.ReadInt32();
            NeedLv = packet.ReadInt32();
            CostItemID = packet.ReadInt32();
            CostItemNum = packet.ReadInt32();
            CostMoney = packet.ReadInt32();
            UnActiveText = packet.ReadString();
            NextStarText = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            UnActiveText = reader.GetString(UnActiveText);
            NextStarText = reader.GetString(NextStarText);
        }
    }

    public class DataDevilgrowthManager
    {
        private static readonly DataDevilgrowthManager s_Instance = new DataDevilgrowthManager();
        public static DataDevilgrowthManager Instance { get { return s_Instance; } }

        private List<DataDevilgrowth> m_DataList = new List<DataDevilgrowth>();
        public List<DataDevilgrowth> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataDevilgrowth data = new DataDevilgrowth();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataDevilgrowth data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
