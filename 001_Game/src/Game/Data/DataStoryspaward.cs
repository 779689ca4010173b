using System.Collections.Generic;

namespace Game
{
    public class DataStoryspaward : IDynamicData
    {
        public int StoryId { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(StoryId);
        }

        public void Deserialize(DynamicPacket packet)
        {
            StoryId = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataStoryspawardManager
    {
        private static readonly DataStoryspawardManager s_Instance = new DataStoryspawardManager();
        public static DataStoryspawardManager Instance { get { return s_Instance; } }

        private List<DataStoryspaward> m_DataList = new List<DataStoryspaward>();
        public List<DataStoryspaward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataStoryspaward data = new DataStoryspaward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataStoryspaward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
