using System.Collections.Generic;

namespace Game
{
    public class DataRealtimearenaconfig : IDynamicData
    {
        public int NeedLv { get; private set; }
        public int Bet { get; private set; }
        public int MapID { get; private set; }
        public float DefaultMagic { get; private set; }
        public List<float> Pos_1p { get; private set; }
        public List<float> Pos_2p { get; private set; }
        public float BattleTime { get; private set; }
        public int DayTimes { get; private set; }
        public List<int> RecoveryTime { get; private set; }
        public string Rules { get; private set; }
        public int PayValue { get; private set; }
        public float MatchTime { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(NeedLv);
            packet.Write(Bet);
            packet.Write(MapID);
            packet.Write(DefaultMagic);
            packet.Write(Pos_1p);
            packet.Write(Pos_2p);
            packet.Write(BattleTime);
            packet.Write(DayTimes);
            packet.Write(RecoveryTime);
            packet.Write(Rules);
            packet.Write(PayValue);
            packet.Write(MatchTime);
        }

        public void Deserialize(DynamicPacket packet)
        {
            NeedLv = packet.ReadInt32();
            Bet = packet.ReadInt32();
            MapID = packet.ReadInt32();
            DefaultMagic = packet.ReadFloat();
            Pos_1p = packet.ReadListFloat();
            Pos_2p = packet.ReadListFloat();
            BattleTime = packet.ReadFloat();
            DayTimes = packet.ReadInt32();
            RecoveryTime = packet.ReadListInt32();
            Rules = packet.ReadString();
            PayValue = packet.ReadInt32();
            MatchTime = packet.ReadFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataRealtimearenaconfigManager
    {
        private static readonly DataRealtimearenaconfigManager s_Instance = new DataRealtimearenaconfigManager();
        public static DataRealtimearenaconfigManager Instance { get { return s_Instance; } }

        private List<DataRealtimearenaconfig> m_DataList = new List<DataRealtimearenaconfig>();
        public List<DataRealtimearenaconfig> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataRealtimearenaconfig data = new DataRealtimearenaconfig();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataRealtimearenaconfig data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
