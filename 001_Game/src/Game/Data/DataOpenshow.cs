using System.Collections.Generic;

namespace Game
{
    public class DataOpenshow : IDynamicData
    {
        public string Text { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Text);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Text = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Text = reader.GetString(Text);
        }
    }

    public class DataOpenshowManager
    {
        private static readonly DataOpenshowManager s_Instance = new DataOpenshowManager();
        public static DataOpenshowManager Instance { get { return s_Instance; } }

        private List<DataOpenshow> m_DataList = new List<DataOpenshow>();
        public List<DataOpenshow> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataOpenshow data = new DataOpenshow();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataOpenshow data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
