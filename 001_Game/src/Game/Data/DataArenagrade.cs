using System.Collections.Generic;

namespace Game
{
    public class DataArenagrade : IDynamicData
    {
        public int ArenaScore { get; private set; }
        public int ArenaGrade { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ArenaScore);
            packet.Write(ArenaGrade);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ArenaScore = packet.ReadInt32();
            ArenaGrade = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataArenagradeManager
    {
        private static readonly DataArenagradeManager s_Instance = new DataArenagradeManager();
        public static DataArenagradeManager Instance { get { return s_Instance; } }

        private List<DataArenagrade> m_DataList = new List<DataArenagrade>();
        public List<DataArenagrade> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataArenagrade data = new DataArenagrade();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataArenagrade data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
