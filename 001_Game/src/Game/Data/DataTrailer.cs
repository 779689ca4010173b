using System.Collections.Generic;

namespace Game
{
    public class DataTrailer : IDynamicData
    {
        public string RuleText { get; private set; }
        public List<int> ItemID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(RuleText);
            packet.Write(ItemID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            RuleText = packet.ReadString();
            ItemID = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            RuleText = reader.GetString(RuleText);
        }
    }

    public class DataTrailerManager
    {
        private static readonly DataTrailerManager s_Instance = new DataTrailerManager();
        public static DataTrailerManager Instance { get { return s_Instance; } }

        private List<DataTrailer> m_DataList = new List<DataTrailer>();
        public List<DataTrailer> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataTrailer data = new DataTrailer();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataTrailer data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
