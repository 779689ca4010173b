using System.Collections.Generic;

namespace Game
{
    public class DataCleft : IDynamicData
    {
        public int EctypeID { get; private set; }
        public float ModelSize { get; private set; }
        public float ShotPosY { get; private set; }
        public int ModelRotate { get; private set; }
        public string ModelPath { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(EctypeID);
            packet.Write(ModelSize);
            packet.Write(ShotPosY);
            packet.Write(ModelRotate);
            packet.Write(ModelPath);
        }

        public void Deserialize(DynamicPacket packet)
        {
            EctypeID = packet.ReadInt32();
            ModelSize = packet.ReadFloat();
            ShotPosY = packet.ReadFloat();
            ModelRotate = packet.ReadInt32();
            ModelPath = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataCleftManager
    {
        private static readonly DataCleftManager s_Instance = new DataCleftManager();
        public static DataCleftManager Instance { get { return s_Instance; } }

        private List<DataCleft> m_DataList = new List<DataCleft>();
        public List<DataCleft> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataCleft data = new DataCleft();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataCleft data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataCleft GetDataByEctypeID(int key)
        {
            return m_DataList.Find(data => data.EctypeID == key);
        }
    }
}
