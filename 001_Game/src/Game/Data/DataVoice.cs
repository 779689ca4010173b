using System.Collections.Generic;

namespace Game
{
    public class DataVoice : IDynamicData
    {
        public int Trigger { get; private set; }
        public List<int> Pro1 { get; private set; }
        public List<int> Pro2 { get; private set; }
        public List<int> Pro3 { get; private set; }
        public List<int> Pro4 { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Trigger);
            packet.Write(Pro1);
            packet.Write(Pro2);
            packet.Write(Pro3);
            packet.Write(Pro4);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Trigger = packet.ReadInt32();
            Pro1 = packet.ReadListInt32();
            Pro2 = packet.ReadListInt32();
            Pro3 = packet.ReadListInt32();
            Pro4 = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataVoiceManager
    {
        private static readonly DataVoiceManager s_Instance = new DataVoiceManager();
        public static DataVoiceManager Instance { get { return s_Instance; } }

        private List<DataVoice> m_DataList = new List<DataVoice>();
        public List<DataVoice> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataVoice data = new DataVoice();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataVoice data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataVoice GetDataByTrigger(int key)
        {
            return m_DataList.Find(data => data.Trigger == key);
        }
    }
}
