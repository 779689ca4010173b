using System.Collections.Generic;

namespace Game
{
    public class DataRandattr : IDynamicData
    {
        public int RandQuality { get; private set; }
        public string AttrType { get; private set; }
        public int MaxValue { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(RandQuality);
            packet.Write(AttrType);
            packet.Write(MaxValue);
        }

        public void Deserialize(DynamicPacket packet)
        {
            RandQuality = packet.ReadInt32();
            AttrType = packet.ReadString();
            MaxValue = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataRandattrManager
    {
        private static readonly DataRandattrManager s_Instance = new DataRandattrManager();
        public static DataRandattrManager Instance { get { return s_Instance; } }

        private List<DataRandattr> m_DataList = new List<DataRandattr>();
        public List<DataRandattr> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataRandattr data = new DataRandattr();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataRandattr data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataRandattr> GetDataListByRandQuality(int key)
        {
            return m_DataList.FindAll(data => data.RandQuality == key);
        }
    }
}
