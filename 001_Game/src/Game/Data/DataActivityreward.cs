using System.Collections.Generic;

namespace Game
{
    public class DataActivityreward : IDynamicData
    {
        public string Name { get; private set; }
        public string IntroText { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Name);
            packet.Write(IntroText);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Name = packet.ReadString();
            IntroText = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Name = reader.GetString(Name);
            IntroText = reader.GetString(IntroText);
        }
    }

    public class DataActivityrewardManager
    {
        private static readonly DataActivityrewardManager s_Instance = new DataActivityrewardManager();
        public static DataActivityrewardManager Instance { get { return s_Instance; } }

        private List<DataActivityreward> m_DataList = new List<DataActivityreward>();
        public List<DataActivityreward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataActivityreward data = new DataActivityreward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataActivityreward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
