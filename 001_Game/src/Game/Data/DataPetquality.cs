using System.Collections.Generic;

namespace Game
{
    public class DataPetquality : IDynamicData
    {
        public int Quality { get; private set; }
        public List<int> NeedItem { get; private set; }
        public int SkillLevel { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Quality);
            packet.Write(NeedItem);
            packet.Write(SkillLevel);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Quality = packet.ReadInt32();
            NeedItem = packet.ReadListInt32();
            SkillLevel = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataPetqualityManager
    {
        private static readonly DataPetqualityManager s_Instance = new DataPetqualityManager();
        public static DataPetqualityManager Instance { get { return s_Instance; } }

        private List<DataPetquality> m_DataList = new List<DataPetquality>();
        public List<DataPetquality> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPetquality data = new DataPetquality();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPetquality data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPetquality GetDataByQuality(int key)
        {
            return m_DataList.Find(data => data.Quality == key);
        }
    }
}
