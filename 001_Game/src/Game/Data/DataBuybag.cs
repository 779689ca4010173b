using System.Collections.Generic;

namespace Game
{
    public class DataBuybag : IDynamicData
    {
        public int Kind { get; private set; }
        public int Index { get; private set; }
        public int Price { get; private set; }
        public int Type { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Kind);
            packet.Write(Index);
            packet.Write(Price);
            packet.Write(Type);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Kind = packet.ReadInt32();
            Index = packet.ReadInt32();
            Price = packet.ReadInt32();
            Type = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataBuybagManager
    {
        private static readonly DataBuybagManager s_Instance = new DataBuybagManager();
        public static DataBuybagManager Instance { get { return s_Instance; } }

        private List<DataBuybag> m_DataList = new List<DataBuybag>();
        public List<DataBuybag> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataBuybag data = new DataBuybag();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataBuybag data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataBuybag> GetDataListByKind(int key)
        {
            return m_DataList.FindAll(data => data.Kind == key);
        }
    }
}
