using System.Collections.Generic;

namespace Game
{
    public class DataDiamondnew : IDynamicData
    {

        public void Serialize(DynamicPacket packet)
        {
        }

        public void Deserialize(DynamicPacket packet)
        {
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataDiamondnewManager
    {
        private static readonly DataDiamondnewManager s_Instance = new DataDiamondnewManager();
        public static DataDiamondnewManager Instance { get { return s_Instance; } }

        private List<DataDiamondnew> m_DataList = new List<DataDiamondnew>();
        public List<DataDiamondnew> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataDiamondnew data = new DataDiamondnew();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataDiamondnew data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
