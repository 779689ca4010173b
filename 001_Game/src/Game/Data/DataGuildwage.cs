using System.Collections.Generic;

namespace Game
{
    public class DataGuildwage : IDynamicData
    {
        public int GuildLevel { get; private set; }
        public int Post { get; private set; }
        public int Money { get; private set; }
        public int Gold { get; private set; }
        public int NeedActive { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(GuildLevel);
            packet.Write(Post);
            packet.Write(Money);
            packet.Write(Gold);
            packet.Write(NeedActive);
        }

        public void Deserialize(DynamicPacket packet)
        {
            GuildLevel = packet.ReadInt32();
            Post = packet.ReadInt32();
            Money = packet.ReadInt32();
            Gold = packet.ReadInt32();
            NeedActive = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataGuildwageManager
    {
        private static readonly DataGuildwageManager s_Instance = new DataGuildwageManager();
        public static DataGuildwageManager Instance { get { return s_Instance; } }

        private List<DataGuildwage> m_DataList = new List<DataGuildwage>();
        public List<DataGuildwage> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuildwage data = new DataGuildwage();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuildwage data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
