using System.Collections.Generic;

namespace Game
{
    public class DataCardlibrary : IDynamicData
    {
        public bool IsShow { get; private set; }
        public bool IsCharge { get; private set; }
        public int RewardId { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(IsShow);
            packet.Write(IsCharge);
            packet.Write(RewardId);
        }

        public void Deserialize(DynamicPacket packet)
        {
            IsShow = packet.ReadBoolean();
            IsCharge = packet.ReadBoolean();
            RewardId = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataCardlibraryManager
    {
        private static readonly DataCardlibraryManager s_Instance = new DataCardlibraryManager();
        public static DataCardlibraryManager Instance { get { return s_Instance; } }

        private List<DataCardlibrary> m_DataList = new List<DataCardlibrary>();
        public List<DataCardlibrary> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataCardlibrary data = new DataCardlibrary();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataCardlibrary data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
