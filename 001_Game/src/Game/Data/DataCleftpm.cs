using System.Collections.Generic;

namespace Game
{
    public class DataCleftpm : IDynamicData
    {
        public int Pro { get; private set; }
        public List<int> Id { get; private set; }
        public List<int> ModelID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Pro);
            packet.Write(Id);
            packet.Write(ModelID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Pro = packet.ReadInt32();
            Id = packet.ReadListInt32();
            ModelID = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataCleftpmManager
    {
        private static readonly DataCleftpmManager s_Instance = new DataCleftpmManager();
        public static DataCleftpmManager Instance { get { return s_Instance; } }

        private List<DataCleftpm> m_DataList = new List<DataCleftpm>();
        public List<DataCleftpm> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataCleftpm data = new DataCleftpm();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataCleftpm data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataCleftpm GetDataByPro(int key)
        {
            return m_DataList.Find(data => data.Pro == key);
        }
    }
}
