using System.Collections.Generic;

namespace Game
{
    public class DataGuildfire : IDynamicData
    {
        public int Level { get; private set; }
        public int NeedExp { get; private set; }
        public int SigninExp { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Level);
            packet.Write(NeedExp);
            packet.Write(SigninExp);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Level = packet.ReadInt32();
            NeedExp = packet.ReadInt32();
            SigninExp = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataGuildfireManager
    {
        private static readonly DataGuildfireManager s_Instance = new DataGuildfireManager();
        public static DataGuildfireManager Instance { get { return s_Instance; } }

        private List<DataGuildfire> m_DataList = new List<DataGuildfire>();
        public List<DataGuildfire> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuildfire data = new DataGuildfire();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuildfire data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
