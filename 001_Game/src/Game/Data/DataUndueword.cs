using System.Collections.Generic;

namespace Game
{
    public class DataUndueword : IDynamicData
    {
        public string Word { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Word);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Word = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Word = reader.GetString(Word);
        }
    }

    public class DataUnduewordManager
    {
        private static readonly DataUnduewordManager s_Instance = new DataUnduewordManager();
        public static DataUnduewordManager Instance { get { return s_Instance; } }

        private List<DataUndueword> m_DataList = new List<DataUndueword>();
        public List<DataUndueword> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataUndueword data = new DataUndueword();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataUndueword data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
