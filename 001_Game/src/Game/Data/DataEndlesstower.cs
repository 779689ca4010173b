using System.Collections.Generic;

namespace Game
{
    public class DataEndlesstower : IDynamicData
    {
        public int RoomID { get; private set; }
        public int FailTime { get; private set; }
        public int PointsLimit { get; private set; }
        public int LeastPower { get; private set; }
        public int ReliveCost { get; private set; }
        public int LifeCount { get; private set; }
        public int ReliveCount { get; private set; }
        public int TowerID { get; private set; }
        public int Integral { get; private set; }
        public int Combat { get; private set; }
        public string MonsterIcon { get; private set; }
        public int DayGold { get; private set; }
        public int DayMoney { get; private set; }
        public List<string> DayItem { get; private set; }
        public int WeekGold { get; private set; }
        public int WeekMoney { get; private set; }
        public List<string> WeekItem { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(RoomID);
            packet.Write(FailTime);
            packet.Write(PointsLimit);
            packet.Write(LeastPower);
            packet.Write(ReliveCost);
            packet.Write(LifeCount);
            packet.Write(ReliveCount);
            packet.Write(TowerID);
            packet.Write(Integral);
            packet.Write(Combat);
            packet.Write(MonsterIcon);
            packet.Write(DayGold);
            packet.Write(DayMoney);
            packet.Write(DayItem);
            packet.Write(WeekGold);
            packet.Write(WeekMoney);
            packet.Write(WeekItem);
        }

        public void Deserialize(DynamicPacket packet)
        {
            RoomID = packet.ReadInt32();
            FailTime = packet.ReadInt32();
            PointsLimit = packet.ReadInt32();
            LeastPower = packet.ReadInt32();
            ReliveCost = packet.ReadInt32();
            LifeCount = packet.ReadInt32();
            ReliveCount = packet.ReadInt32();
            TowerID = packet.ReadInt32();
            Integral = packet.ReadInt32();
            Combat = packet.ReadInt32();
            MonsterIcon = packet.ReadString();
            DayGold = packet.ReadInt32();
            DayMoney = packet.ReadInt32();
            { List<string> v; packet.Read(out v); DayItem = v; }
            WeekGold = packet.ReadInt32();
            WeekMoney = packet.ReadInt32();
            { List<string> v; packet.Read(out v); WeekItem = v; }
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }
}

namespace Game.Data
{
    public class DataEndlesstowerManager
    {
        private static readonly DataEndlesstowerManager s_Instance = new DataEndlesstowerManager();
        public static DataEndlesstowerManager Instance { get { return s_Instance; } }

        private List<DataEndlesstower> m_DataList = new List<DataEndlesstower>();
        public List<DataEndlesstower> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataEndlesstower data = new DataEndlesstower();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataEndlesstower data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataEndlesstower GetDataByTowerID(int key)
        {
            return m_DataList.Find(data => data.TowerID == key);
        }
    }
}
