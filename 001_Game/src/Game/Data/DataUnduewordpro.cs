using System.Collections.Generic;

namespace Game
{
    public class DataUnduewordpro : IDynamicData
    {
        public string UnduewordPRO { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(UnduewordPRO);
        }

        public void Deserialize(DynamicPacket packet)
        {
            UnduewordPRO = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            UnduewordPRO = reader.GetString(UnduewordPRO);
        }
    }

    public class DataUnduewordproManager
    {
        private static readonly DataUnduewordproManager s_Instance = new DataUnduewordproManager();
        public static DataUnduewordproManager Instance { get { return s_Instance; } }

        private List<DataUnduewordpro> m_DataList = new List<DataUnduewordpro>();
        public List<DataUnduewordpro> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataUnduewordpro data = new DataUnduewordpro();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataUnduewordpro data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
