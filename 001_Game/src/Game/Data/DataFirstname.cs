using System.Collections.Generic;

namespace Game
{
    public class DataFirstname : IDynamicData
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

    public class DataFirstnameManager
    {
        private static readonly DataFirstnameManager s_Instance = new DataFirstnameManager();
        public static DataFirstnameManager Instance { get { return s_Instance; } }

        private List<DataFirstname> m_DataList = new List<DataFirstname>();
        public List<DataFirstname> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataFirstname data = new DataFirstname();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataFirstname data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
