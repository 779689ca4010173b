using System.Collections.Generic;

namespace Game
{
    public class DataDevilgate : IDynamicData
    {
        public int BelongID { get; private set; }
        public string BossPicture { get; private set; }
        public int EctypeID { get; private set; }
        public int GateID { get; private set; }
        public int LevelLimit { get; private set; }
        public int ClearMoney { get; private set; }
        public int ClearGold { get; private set; }
        public int ClearExp { get; private set; }
        public string ClearItem { get; private set; }
        public int OverTime { get; private set; }
        public string StartTime { get; private set; }
        public string GuildItem { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(BelongID);
            packet.Write(BossPicture);
            packet.Write(EctypeID);
            packet.Write(GateID);
            packet.Write(LevelLimit);
            packet.Write(ClearMoney);
            packet.Write(ClearGold);
            packet.Write(ClearExp);
            packet.Write(ClearItem);
            packet.Write(OverTime);
            packet.Write(StartTime);
            packet.Write(GuildItem);
        }

        public void Deserialize(DynamicPacket packet)
        {
            BelongID = packet.ReadInt32();
            BossPicture = packet.ReadString();
            EctypeID = packet.ReadInt32();
            GateID = packet.ReadInt32();
            LevelLimit = packet.ReadInt32();
            ClearMoney = packet.ReadInt32();
            ClearGold = packet.ReadInt32();
            ClearExp = packet.ReadInt32();
            ClearItem = packet.ReadString();
            OverTime = packet.ReadInt32();
            StartTime = packet.ReadString();
            GuildItem = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataDevilgateManager
    {
        private static readonly DataDevilgateManager s_Instance = new DataDevilgateManager();
        public static DataDevilgateManager Instance { get { return s_Instance; } }

        private List<DataDevilgate> m_DataList = new List<DataDevilgate>();
        public List<DataDevilgate> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataDevilgate data = new DataDevilgate();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataDevilgate data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataDevilgate GetDataByEctypeID(int key)
        {
            return m_DataList.Find(data => data.EctypeID == key);
        }

        public List<DataDevilgate> GetDataListByBelongID(int key)
        {
            return m_DataList.FindAll(data => data.BelongID == key);
        }
    }
}
