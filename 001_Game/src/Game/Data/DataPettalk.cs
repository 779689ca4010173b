using System.Collections.Generic;

namespace Game
{
    public class DataPettalk : IDynamicData
    {
        public int PetId { get; private set; }
        public string Talk { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(PetId);
            packet.Write(Talk);
        }

        public void Deserialize(DynamicPacket packet)
        {
            PetId = packet.ReadInt32();
            Talk = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Talk = reader.GetString(Talk);
        }
    }

    public class DataPettalkManager
    {
        private static readonly DataPettalkManager s_Instance = new DataPettalkManager();
        public static DataPettalkManager Instance { get { return s_Instance; } }

        private List<DataPettalk> m_DataList = new List<DataPettalk>();
        public List<DataPettalk> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPettalk data = new DataPettalk();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPettalk data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
