using System.Collections.Generic;

namespace Game
{
    public class DataStarupattr : IDynamicData
    {
        public int ID { get; private set; }
        public int AppearStar { get; private set; }
        public int InitValue { get; private set; }
        public int UpValue { get; private set; }
        public string AttrType { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(AppearStar);
            packet.Write(InitValue);
            packet.Write(UpValue);
            packet.Write(AttrType);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            AppearStar = packet.ReadInt32();
            InitValue = packet.ReadInt32();
            UpValue = packet.ReadInt32();
            AttrType = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataStarupattrManager
    {
        private static readonly DataStarupattrManager s_Instance = new DataStarupattrManager();
        public static DataStarupattrManager Instance { get { return s_Instance; } }

        private List<DataStarupattr> m_DataList = new List<DataStarupattr>();
        public List<DataStarupattr> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataStarupattr data = new DataStarupattr();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataStarupattr data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
