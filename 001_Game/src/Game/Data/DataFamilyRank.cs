using System.Collections.Generic;

namespace Game
{
    public class DataFamilyRank : IDynamicData
    {
        public int Rank { get; private set; }
        public bool Disband { get; private set; }
        public bool Invite { get; private set; }
        public bool Kick { get; private set; }
        public bool ChangeNotice { get; private set; }
        public bool ChangeRank { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Rank);
            packet.Write(Disband);
            packet.Write(Invite);
            packet.Write(Kick);
            packet.Write(ChangeNotice);
            packet.Write(ChangeRank);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Rank = packet.ReadInt32();
            Disband = packet.ReadBoolean();
            Invite = packet.ReadBoolean();
            Kick = packet.ReadBoolean();
            ChangeNotice = packet.ReadBoolean();
            ChangeRank = packet.ReadBoolean();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataFamilyRankManager
    {
        private static readonly DataFamilyRankManager s_Instance = new DataFamilyRankManager();
        public static DataFamilyRankManager Instance { get { return s_Instance; } }

        private List<DataFamilyRank> m_DataList = new List<DataFamilyRank>();
        public List<DataFamilyRank> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataFamilyRank data = new DataFamilyRank();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataFamilyRank data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataFamilyRank GetDataByRank(int key)
        {
            return m_DataList.Find(data => data.Rank == key);
        }
    }
}
