using System.Collections.Generic;

namespace Game
{
    public class DataLevel : IDynamicData
    {
        public int MaxBoostLV { get; private set; }
        public int MaxStarupLv { get; private set; }
        public int MaxGemNums { get; private set; }
        public int Level { get; private set; }
        public int Exp { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(MaxBoostLV);
            packet.Write(MaxStarupLv);
            packet.Write(MaxGemNums);
            packet.Write(Level);
            packet.Write(Exp);
        }

        public void Deserialize(DynamicPacket packet)
        {
            MaxBoostLV = packet.ReadInt32();
            MaxStarupLv = packet.ReadInt32();
            MaxGemNums = packet.ReadInt32();
            Level = packet.ReadInt32();
            Exp = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataLevelManager
    {
        private static readonly DataLevelManager s_Instance = new DataLevelManager();
        public static DataLevelManager Instance { get { return s_Instance; } }

        private List<DataLevel> m_DataList = new List<DataLevel>();
        public List<DataLevel> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataLevel data = new DataLevel();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataLevel data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataLevel GetDataByLevel(int key)
        {
            return m_DataList.Find(data => data.Level == key);
        }
    }
}
