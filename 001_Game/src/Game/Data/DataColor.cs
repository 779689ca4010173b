using System.Collections.Generic;

namespace Game
{
    public class DataColor : IDynamicData
    {
        public static readonly Dictionary<EnumMsgType, string> MsgColor = new Dictionary<EnumMsgType, string>
        {
            { EnumMsgType.ItemExpireTime, "ff4040" }
        };

        public int Min { get; private set; }
        public int Max { get; private set; }
        public int Color { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Min);
            packet.Write(Max);
            packet.Write(Color);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Min = packet.ReadInt32();
            Max = packet.ReadInt32();
            Color = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataColorManager
    {
        private static readonly DataColorManager s_Instance = new DataColorManager();
        public static DataColorManager Instance { get { return s_Instance; } }

        private List<DataColor> m_DataList = new List<DataColor>();
        public List<DataColor> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataColor data = new DataColor();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataColor data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
