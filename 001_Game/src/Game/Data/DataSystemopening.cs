using System.Collections.Generic;

namespace Game
{
    public class DataSystemopening : IDynamicData
    {
        public int Place { get; private set; }
        public string Tips { get; private set; }
        public int Status { get; private set; }
        public int ID { get; private set; }
        public float R { get; private set; }
        public float G { get; private set; }
        public float B { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Place);
            packet.Write(Tips);
            packet.Write(Status);
            packet.Write(ID);
            packet.Write(R);
            packet.Write(G);
            packet.Write(B);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Place = packet.ReadInt32();
            Tips = packet.ReadString();
            Status = packet.ReadInt32();
            ID = packet.ReadInt32();
            R = packet.ReadFloat();
            G = packet.ReadFloat();
            B = packet.ReadFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
            Tips = reader.GetString(Tips);
        }
    }

    public class DataSystemopeningManager
    {
        private static readonly DataSystemopeningManager s_Instance = new DataSystemopeningManager();
        public static DataSystemopeningManager Instance { get { return s_Instance; } }

        private List<DataSystemopening> m_DataList = new List<DataSystemopening>();
        public List<DataSystemopening> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataSystemopening data = new DataSystemopening();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataSystemopening data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataSystemopening GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }

        public DataSystemopening GetDataByPlace(int key)
        {
            return m_DataList.Find(data => data.Place == key);
        }
    }
}
