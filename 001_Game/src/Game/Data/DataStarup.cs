using System.Collections.Generic;

namespace Game
{
    public class DataStarup : IDynamicData
    {
        public int StarLv { get; private set; }
        public int StarItemId { get; private set; }
        public int StarItemNums { get; private set; }
        public int StarUpMoney { get; private set; }
        public int StarUpPk { get; private set; }
        public int StarUpGold { get; private set; }
        public int MustLvUp { get; private set; }
        public int ReturnMoney { get; private set; }
        public int ReturnItem { get; private set; }
        public int ReturnItemNums { get; private set; }
        public string PpTip { get; private set; }
        public int Luck { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(StarLv);
            packet.Write(StarItemId);
            packet.Write(StarItemNums);
            packet.Write(StarUpMoney);
            packet.Write(StarUpPk);
            packet.Write(StarUpGold);
            packet.Write(MustLvUp);
            packet.Write(ReturnMoney);
            packet.Write(ReturnItem);
            packet.Write(ReturnItemNums);
            packet.Write(PpTip);
            packet.Write(Luck);
        }

        public void Deserialize(DynamicPacket packet)
        {
            StarLv = packet.ReadInt32();
            StarItemId = packet.ReadInt32();
            StarItemNums = packet.ReadInt32();
            StarUpMoney = packet.ReadInt32();
            StarUpPk = packet.ReadInt32();
            StarUpGold = packet.ReadInt32();
            MustLvUp = packet.ReadInt32();
            ReturnMoney = packet.ReadInt32();
            ReturnItem = packet.ReadInt32();
            ReturnItemNums = packet.ReadInt32();
            PpTip = packet.ReadString();
            Luck = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            PpTip = reader.GetString(PpTip);
        }
    }

    public class DataStarupManager
    {
        private static readonly DataStarupManager s_Instance = new DataStarupManager();
        public static DataStarupManager Instance { get { return s_Instance; } }

        private List<DataStarup> m_DataList = new List<DataStarup>();
        public List<DataStarup> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataStarup data = new DataStarup();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataStarup data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataStarup GetDataByStarLv(int key)
        {
            return m_DataList.Find(data => data.StarLv == key);
        }
    }
}
