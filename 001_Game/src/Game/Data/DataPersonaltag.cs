using System.Collections.Generic;

namespace Game.Data
{
    public class DataPersonaltag : IDynamicData
    {
        public string TagText { get; private set; }
        public int TagID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(TagText);
            packet.Write(TagID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            TagText = packet.ReadString();
            TagID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            TagText = reader.GetString(TagText);
        }
    }

    public class DataPersonaltagManager
    {
        private static readonly DataPersonaltagManager s_Instance = new DataPersonaltagManager();
        public static DataPersonaltagManager Instance { get { return s_Instance; } }

        private List<DataPersonaltag> m_DataList = new List<DataPersonaltag>();
        public List<DataPersonaltag> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPersonaltag data = new DataPersonaltag();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPersonaltag data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPersonaltag GetDataByTagID(int key)
        {
            return m_DataList.Find(data => data.TagID == key);
        }
    }
}
