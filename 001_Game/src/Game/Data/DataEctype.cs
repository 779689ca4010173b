using System.Collections.Generic;

namespace Game
{
    public class DataEctype : IDynamicData
    {
        public enum DiffMode
        {
            DM_NORMAL,
            DM_HARD,
            DM_NIGHTMARE
        }

        public int NightmareChapter { get; private set; }
        public int ReviveLimit { get; private set; }
        public int FreeRestoreTimes { get; private set; }
        public bool CanVIPRestore { get; private set; }
        public int IwebId { get; private set; }
        public int FailTime { get; private set; }
        public int Star3_Time { get; private set; }
        public List<int> SSSItem { get; private set; }
        public int SSSExp { get; private set; }
        public int SSSMoney { get; private set; }
        public int SSSGold { get; private set; }
        public List<int> FirstPassReward { get; private set; }
        public int Chapter { get; private set; }
        public int Mode { get; private set; }
        public int CostFatigue { get; private set; }
        public int ClearExp_S1 { get; private set; }
        public int ClearExp_S2 { get; private set; }
        public int ClearExp_S3 { get; private set; }
        public int FailExp { get; private set; }
        public int ClearMoney_S1 { get; private set; }
        public int ClearMoney_S2 { get; private set; }
        public int ClearMoney_S3 { get; private set; }
        public int FailMoney { get; private set; }
        public int ClearGold_S1 { get; private set; }
        public int ClearGold_S2 { get; private set; }
        public int ClearGold_S3 { get; private set; }
        public int FailGold { get; private set; }
        public string ClearItem_S1 { get; private set; }
        public string ClearItem_S2 { get; private set; }
        public string ClearItem_S3 { get; private set; }
        public int VIPAddType { get; private set; }
        public int RecommendedPower { get; private set; }
        public int ReviveMoney { get; private set; }
        public int ReviveGold { get; private set; }
        public float ReviveCountdown { get; private set; }
        public int EctypeID { get; private set; }
        public List<int> RoomList { get; private set; }
        public int Type { get; private set; }
        public int SelectUIID { get; private set; }
        public bool UnlimitMagic { get; private set; }
        public bool FirstTimeAntoBattle { get; private set; }
        public bool AntoBattle { get; private set; }
        public string Name { get; private set; }
        public float Star2_Time { get; private set; }
        public bool UseNewMode { get; private set; }
        public string Introduction { get; private set; }
        public int CostItemID { get; private set; }
        public int CostItemNum { get; private set; }
        public int MemberMax { get; private set; }
        public List<int> RewardShow1 { get; private set; }
        public List<int> RewardShow2 { get; private set; }
        public List<int> RewardShow3 { get; private set; }
        public List<int> RewardShow4 { get; private set; }
        public int LeastPower { get; private set; }
        public int LevelMin { get; private set; }
        public int LevelMax { get; private set; }
        public int DayTimesLimit { get; private set; }
        public int DrawCardID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(NightmareChapter);
            packet.Write(ReviveLimit);
            packet.Write(FreeRestoreTimes);
            packet.Write(CanVIPRestore);
            packet.Write(IwebId);
            packet.Write(FailTime);
            packet.Write(Star3_Time);
            packet.Write(SSSItem);
            packet.Write(SSSExp);
            packet.Write(SSSMoney);
            packet.Write(SSSGold);
            packet.Write(FirstPassReward);
            packet.Write(Chapter);
            packet.Write(Mode);
            packet.Write(CostFatigue);
            packet.Write(ClearExp_S1);
            packet.Write(ClearExp_S2);
            packet.Write(ClearExp_S3);
            packet.Write(FailExp);
            packet.Write(ClearMoney_S1);
            packet.Write(ClearMoney_S2);
            packet.Write(ClearMoney_S3);
            packet.Write(FailMoney);
            packet.Write(ClearGold_S1);
            packet.Write(ClearGold_S2);
            packet.Write(ClearGold_S3);
            packet.Write(FailGold);
            packet.Write(ClearItem_S1);
            packet.Write(ClearItem_S2);
            packet.Write(ClearItem_S3);
            packet.Write(VIPAddType);
            packet.Write(RecommendedPower);
            packet.Write(ReviveMoney);
            packet.Write(ReviveGold);
            packet.Write(ReviveCountdown);
            packet.Write(EctypeID);
            packet.Write(RoomList);
            packet.Write(Type);
            packet.Write(SelectUIID);
            packet.Write(UnlimitMagic);
            packet.Write(FirstTimeAntoBattle);
            packet.Write(AntoBattle);
            packet.Write(Name);
            packet.Write(Star2_Time);
            packet.Write(UseNewMode);
            packet.Write(Introduction);
            packet.Write(CostItemID);
            packet.Write(CostItemNum);
            packet.Write(MemberMax);
            packet.Write(RewardShow1);
            packet.Write(RewardShow2);
            packet.Write(RewardShow3);
            packet.Write(RewardShow4);
            packet.Write(LeastPower);
            packet.Write(LevelMin);
            packet.Write(LevelMax);
            packet.Write(DayTimesLimit);
            packet.Write(DrawCardID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            NightmareChapter = packet.ReadInt32();
            ReviveLimit = packet.ReadInt32();
            FreeRestoreTimes = packet.ReadInt32();
            CanVIPRestore = packet.ReadBoolean();
            IwebId = packet.ReadInt32();
            FailTime = packet.ReadInt32();
            Star3_Time = packet.ReadInt32();
            SSSItem = packet.ReadListInt32();
            SSSExp = packet.ReadInt32();
            SSSMoney = packet.ReadInt32();
            SSSGold = packet.ReadInt32();
            FirstPassReward = packet.ReadListInt32();
            Chapter = packet.ReadInt32();
            Mode = packet.ReadInt32();
            CostFatigue = packet.ReadInt32();
            ClearExp_S1 = packet.ReadInt32();
            ClearExp_S2 = packet.ReadInt32();
            ClearExp_S3 = packet.ReadInt32();
            FailExp = packet.ReadInt32();
            ClearMoney_S1 = packet.ReadInt32();
            ClearMoney_S2 = packet.ReadInt32();
            ClearMoney_S3 = packet.ReadInt32();
            FailMoney = packet.ReadInt32();
            ClearGold_S1 = packet.ReadInt32();
            ClearGold_S2 = packet.ReadInt32();
            ClearGold_S3 = packet.ReadInt32();
            FailGold = packet.ReadInt32();
            ClearItem_S1 = packet.ReadString();
            ClearItem_S2 = packet.ReadString();
            ClearItem_S3 = packet.ReadString();
            VIPAddType = packet.ReadInt32();
            RecommendedPower = packet.ReadInt32();
            ReviveMoney = packet.ReadInt32();
            ReviveGold = packet.ReadInt32();
            ReviveCountdown = packet.ReadFloat();
            EctypeID = packet.ReadInt32();
            RoomList = packet.ReadListInt32();
            Type = packet.ReadInt32();
            SelectUIID = packet.ReadInt32();
            UnlimitMagic = packet.ReadBoolean();
            FirstTimeAntoBattle = packet.ReadBoolean();
            AntoBattle = packet.ReadBoolean();
            Name = packet.ReadString();
            Star2_Time = packet.ReadFloat();
            UseNewMode = packet.ReadBoolean();
            Introduction = packet.ReadString();
            CostItemID = packet.ReadInt32();
            CostItemNum = packet.ReadInt32();
            MemberMax = packet.ReadInt32();
            RewardShow1 = packet.ReadListInt32();
            RewardShow2 = packet.ReadListInt32();
            RewardShow3 = packet.ReadListInt32();
            RewardShow4 = packet.ReadListInt32();
            LeastPower = packet.ReadInt32();
            LevelMin = packet.ReadInt32();
            LevelMax = packet.ReadInt32();
            DayTimesLimit = packet.ReadInt32();
            DrawCardID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Name = reader.GetString(Name);
        }
    }

    public class DataEctypeManager
    {
        private static readonly DataEctypeManager s_Instance = new DataEctypeManager();
        public static DataEctypeManager Instance { get { return s_Instance; } }

        private List<DataEctype> m_DataList = new List<DataEctype>();
        public List<DataEctype> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataEctype data = new DataEctype();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataEctype data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataEctype GetDataByEctypeID(int key)
        {
            return m_DataList.Find(data => data.EctypeID == key);
        }

        public List<DataEctype> GetDataListByChapter(int key)
        {
            return m_DataList.FindAll(data => data.Chapter == key);
        }

        public List<DataEctype> GetDataListByNightmareChapter(int key)
        {
            return m_DataList.FindAll(data => data.NightmareChapter == key);
        }
    }
}
