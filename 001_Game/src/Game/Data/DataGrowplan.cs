using System.Collections.Generic;

namespace Game
{
    public class DataGrowplan : IDynamicData
    {
        public int NeedLevel { get; private set; }
        public int NeedVipLv { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(NeedLevel);
            packet.Write(NeedVipLv);
        }

        public void Deserialize(DynamicPacket packet)
        {
            NeedLevel = packet.ReadInt32();
            NeedVipLv = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataGrowplanManager
    {
        private static readonly DataGrowplanManager s_Instance = new DataGrowplanManager();
        public static DataGrowplanManager Instance { get { return s_Instance; } }

        private List<DataGrowplan> m_DataList = new List<DataGrowplan>();
        public List<DataGrowplan> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGrowplan data = new DataGrowplan();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGrowplan data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
