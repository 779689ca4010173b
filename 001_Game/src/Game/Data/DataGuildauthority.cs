using System.Collections.Generic;

namespace Game
{
    public class DataGuildauthority : IDynamicData
    {
        public int CanCommissionPost2 { get; private set; }
        public int CanCommissionPost3 { get; private set; }
        public int CanCommissionPost4 { get; private set; }
        public int CanCommissionPost5 { get; private set; }
        public int CanCommissionPost6 { get; private set; }
        public int CanKickout { get; private set; }
        public int CanInvite { get; private set; }
        public int PostID { get; private set; }
        public int CanGag { get; private set; }
        public int CanLevelupGuild { get; private set; }
        public int CanApproval { get; private set; }
        public int CanModifyInternal { get; private set; }
        public int CanModifyNew { get; private set; }
        public string PostName { get; private set; }
        public string PostIntro { get; private set; }
        public int PostMaxNum { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(CanCommissionPost2);
            packet.Write(CanCommissionPost3);
            packet.Write(CanCommissionPost4);
            packet.Write(CanCommissionPost5);
            packet.Write(CanCommissionPost6);
            packet.Write(CanKickout);
            packet.Write(CanInvite);
            packet.Write(PostID);
            packet.Write(CanGag);
            packet.Write(CanLevelupGuild);
            packet.Write(CanApproval);
            packet.Write(CanModifyInternal);
            packet.Write(CanModifyNew);
            packet.Write(PostName);
            packet.Write(PostIntro);
            packet.Write(PostMaxNum);
        }

        public void Deserialize(DynamicPacket packet)
        {
            CanCommissionPost2 = packet.ReadInt32();
            CanCommissionPost3 = packet.ReadInt32();
            CanCommissionPost4 = packet.ReadInt32();
            CanCommissionPost5 = packet.ReadInt32();
            CanCommissionPost6 = packet.ReadInt32();
            CanKickout = packet.ReadInt32();
            CanInvite = packet.ReadInt32();
            PostID = packet.ReadInt32();
            CanGag = packet.ReadInt32();
            CanLevelupGuild = packet.ReadInt32();
            CanApproval = packet.ReadInt32();
            CanModifyInternal = packet.ReadInt32();
            CanModifyNew = packet.ReadInt32();
            PostName = packet.ReadString();
            PostIntro = packet.ReadString();
            PostMaxNum = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            PostName = reader.GetString(PostName);
            PostIntro = reader.GetString(PostIntro);
        }
    }

    public class DataGuildauthorityManager
    {
        private static readonly DataGuildauthorityManager s_Instance = new DataGuildauthorityManager();
        public static DataGuildauthorityManager Instance { get { return s_Instance; } }

        private List<DataGuildauthority> m_DataList = new List<DataGuildauthority>();
        public List<DataGuildauthority> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuildauthority data = new DataGuildauthority();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuildauthority data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataGuildauthority GetDataByPostID(int key)
        {
            return m_DataList.Find(data => data.PostID == key);
        }
    }
}
