using System.Collections.Generic;

namespace Game
{
    public class DataArtificial : IDynamicData
    {
        public int PlayerType { get; private set; }
        public List<int> ArtificialType { get; private set; }
        public List<int> DressID { get; private set; }
        public List<int> SkillGroupID1 { get; private set; }
        public List<int> SkillGroupLv1 { get; private set; }
        public List<int> SkillGroupID2 { get; private set; }
        public List<int> SkillGroupLv2 { get; private set; }
        public List<int> SkillGroupID3 { get; private set; }
        public List<int> SkillGroupLv3 { get; private set; }
        public List<int> SkillGroupID4 { get; private set; }
        public List<int> SkillGroupLv4 { get; private set; }
        public List<int> SkillGroupID5 { get; private set; }
        public List<int> SkillGroupLv5 { get; private set; }
        public List<int> MaxHP { get; private set; }
        public List<int> Attack { get; private set; }
        public List<int> Defense { get; private set; }
        public List<int> Destroy { get; private set; }
        public List<int> Hit { get; private set; }
        public List<int> Dodge { get; private set; }
        public List<int> CriticalOdds { get; private set; }
        public List<int> CriticalOddsSub { get; private set; }
        public List<string> Title { get; private set; }
        public List<float> PosX { get; private set; }
        public List<float> PosZ { get; private set; }
        public List<float> InitialForce { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(PlayerType);
            packet.Write(ArtificialType);
            packet.Write(DressID);
            packet.Write(SkillGroupID1);
            packet.Write(SkillGroupLv1);
            packet.Write(SkillGroupID2);
            packet.Write(SkillGroupLv2);
            packet.Write(SkillGroupID3);
            packet.Write(SkillGroupLv3);
            packet.Write(SkillGroupID4);
            packet.Write(SkillGroupLv4);
            packet.Write(SkillGroupID5);
            packet.Write(SkillGroupLv5);
            packet.Write(MaxHP);
            packet.Write(Attack);
            packet.Write(Defense);
            packet.Write(Destroy);
            packet.Write(Hit);
            packet.Write(Dodge);
            packet.Write(CriticalOdds);
            packet.Write(CriticalOddsSub);
            packet.Write(Title);
            packet.Write(PosX);
            packet.Write(PosZ);
            packet.Write(InitialForce);
        }

        public void Deserialize(DynamicPacket packet)
        {
            PlayerType = packet.ReadInt32();
            ArtificialType = packet.ReadListInt32();
            DressID = packet.ReadListInt32();
            SkillGroupID1 = packet.ReadListInt32();
            SkillGroupLv1 = packet.ReadListInt32();
            SkillGroupID2 = packet.ReadListInt32();
            SkillGroupLv2 = packet.ReadListInt32();
            SkillGroupID3 = packet.ReadListInt32();
            SkillGroupLv3 = packet.ReadListInt32();
            SkillGroupID4 = packet.ReadListInt32();
            SkillGroupLv4 = packet.ReadListInt32();
            SkillGroupID5 = packet.ReadListInt32();
            SkillGroupLv5 = packet.ReadListInt32();
            MaxHP = packet.ReadListInt32();
            Attack = packet.ReadListInt32();
            Defense = packet.ReadListInt32();
            Destroy = packet.ReadListInt32();
            Hit = packet.ReadListInt32();
            Dodge = packet.ReadListInt32();
            CriticalOdds = packet.ReadListInt32();
            CriticalOddsSub = packet.ReadListInt32();
            { List<string> v; packet.Read(out v); Title = v; }
            PosX = packet.ReadListFloat();
            PosZ = packet.ReadListFloat();
            InitialForce = packet.ReadListFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataArtificialManager
    {
        private static readonly DataArtificialManager s_Instance = new DataArtificialManager();
        public static DataArtificialManager Instance { get { return s_Instance; } }

        private List<DataArtificial> m_DataList = new List<DataArtificial>();
        public List<DataArtificial> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataArtificial data = new DataArtificial();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataArtificial data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataArtificial GetDataByPlayerType(int key)
        {
            return m_DataList.Find(data => data.PlayerType == key);
        }
    }
}
