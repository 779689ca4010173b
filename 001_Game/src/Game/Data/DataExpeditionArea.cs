using System.Collections.Generic;

namespace Game
{
    public class DataExpeditionArea : IDynamicData
    {
        public int AreaID { get; private set; }
        public int BlockID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(AreaID);
            packet.Write(BlockID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            AreaID = packet.ReadInt32();
            BlockID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataExpeditionAreaManager
    {
        private static readonly DataExpeditionAreaManager s_Instance = new DataExpeditionAreaManager();
        public static DataExpeditionAreaManager Instance { get { return s_Instance; } }

        private List<DataExpeditionArea> m_DataList = new List<DataExpeditionArea>();
        public List<DataExpeditionArea> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataExpeditionArea data = new DataExpeditionArea();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataExpeditionArea data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataExpeditionArea> GetDataListByAreaID(int key)
        {
            return m_DataList.FindAll(data => data.AreaID == key);
        }
    }
}
