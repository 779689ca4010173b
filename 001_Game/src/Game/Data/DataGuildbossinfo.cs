using System.Collections.Generic;

namespace Game
{
    public class DataGuildbossinfo : IDynamicData
    {
        public int BossID { get; private set; }
        public int AILimit { get; private set; }
        public int SummonDelayTime { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(BossID);
            packet.Write(AILimit);
            packet.Write(SummonDelayTime);
        }

        public void Deserialize(DynamicPacket packet)
        {
            BossID = packet.ReadInt32();
            AILimit = packet.ReadInt32();
            SummonDelayTime = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataGuildbossinfoManager
    {
        private static readonly DataGuildbossinfoManager s_Instance = new DataGuildbossinfoManager();
        public static DataGuildbossinfoManager Instance { get { return s_Instance; } }

        private List<DataGuildbossinfo> m_DataList = new List<DataGuildbossinfo>();
        public List<DataGuildbossinfo> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuildbossinfo data = new DataGuildbossinfo();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuildbossinfo data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataGuildbossinfo GetDataByBossID(int key)
        {
            return m_DataList.Find(data => data.BossID == key);
        }
    }
}
