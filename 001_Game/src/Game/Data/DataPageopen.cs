using System.Collections.Generic;

namespace Game
{
    public class DataPageopen : IDynamicData
    {
        public int PageId { get; private set; }
        public string Tips { get; private set; }
        public int OpenLevel { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(PageId);
            packet.Write(Tips);
            packet.Write(OpenLevel);
        }

        public void Deserialize(DynamicPacket packet)
        {
            PageId = packet.ReadInt32();
            Tips = packet.ReadString();
            OpenLevel = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Tips = reader.GetString(Tips);
        }
    }

    public class DataPageopenManager
    {
        private static readonly DataPageopenManager s_Instance = new DataPageopenManager();
        public static DataPageopenManager Instance { get { return s_Instance; } }

        private List<DataPageopen> m_DataList = new List<DataPageopen>();
        public List<DataPageopen> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPageopen data = new DataPageopen();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPageopen data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPageopen GetDataByPageId(int key)
        {
            return m_DataList.Find(data => data.PageId == key);
        }
    }
}
