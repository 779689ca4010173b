using System.Collections.Generic;

namespace Game
{
    public class DataTimeline : IDynamicData
    {
        public string NoticeText_Audition { get; private set; }
        public string NoticeText_Fight { get; private set; }
        public string NoticeText_End { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(NoticeText_Audition);
            packet.Write(NoticeText_Fight);
            packet.Write(NoticeText_End);
        }

        public void Deserialize(DynamicPacket packet)
        {
            NoticeText_Audition = packet.ReadString();
            NoticeText_Fight = packet.ReadString();
            NoticeText_End = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            NoticeText_Audition = reader.GetString(NoticeText_Audition);
            NoticeText_Fight = reader.GetString(NoticeText_Fight);
            NoticeText_End = reader.GetString(NoticeText_End);
        }
    }

    public class DataTimelineManager
    {
        private static readonly DataTimelineManager s_Instance = new DataTimelineManager();
        public static DataTimelineManager Instance { get { return s_Instance; } }

        private List<DataTimeline> m_DataList = new List<DataTimeline>();
        public List<DataTimeline> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataTimeline data = new DataTimeline();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataTimeline data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
