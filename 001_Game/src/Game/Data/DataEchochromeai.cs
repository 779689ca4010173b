using System.Collections.Generic;

namespace Game
{
    public class DataEchochromeai : IDynamicData
    {
        public int AiId { get; private set; }
        public float PowerRandomMin { get; private set; }
        public float PowerRandomMax { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(AiId);
            packet.Write(PowerRandomMin);
            packet.Write(PowerRandomMax);
        }

        public void Deserialize(DynamicPacket packet)
        {
            AiId = packet.ReadInt32();
            PowerRandomMin = packet.ReadFloat();
            PowerRandomMax = packet.ReadFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataEchochromeaiManager
    {
        private static readonly DataEchochromeaiManager s_Instance = new DataEchochromeaiManager();
        public static DataEchochromeaiManager Instance { get { return s_Instance; } }

        private List<DataEchochromeai> m_DataList = new List<DataEchochromeai>();
        public List<DataEchochromeai> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataEchochromeai data = new DataEchochromeai();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataEchochromeai data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataEchochromeai GetDataByAiId(int key)
        {
            return m_DataList.Find(data => data.AiId == key);
        }
    }
}
