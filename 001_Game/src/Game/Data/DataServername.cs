using System.Collections.Generic;

namespace Game
{
    public class DataServername : IDynamicData
    {
        public int ServerID { get; private set; }
        public string ServerName { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ServerID);
            packet.Write(ServerName);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ServerID = packet.ReadInt32();
            ServerName = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            ServerName = reader.GetString(ServerName);
        }
    }

    public class DataServernameManager
    {
        private static readonly DataServernameManager s_Instance = new DataServernameManager();
        public static DataServernameManager Instance { get { return s_Instance; } }

        private List<DataServername> m_DataList = new List<DataServername>();
        public List<DataServername> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataServername data = new DataServername();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataServername data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataServername GetDataByServerID(int key)
        {
            return m_DataList.Find(data => data.ServerID == key);
        }
    }
}
