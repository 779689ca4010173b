using System.Collections.Generic;

namespace Game
{
    public class DataLastname : IDynamicData
    {
        public string Name { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Name);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Name = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Name = reader.GetString(Name);
        }
    }

    public class DataLastnameManager
    {
        private static readonly DataLastnameManager s_Instance = new DataLastnameManager();
        public static DataLastnameManager Instance { get { return s_Instance; } }

        private List<DataLastname> m_DataList = new List<DataLastname>();
        public List<DataLastname> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataLastname data = new DataLastname();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataLastname data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
