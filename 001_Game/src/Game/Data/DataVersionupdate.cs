using System.Collections.Generic;

namespace Game
{
    public class DataVersionupdate : IDynamicData
    {
        public int PlatformId { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(PlatformId);
        }

        public void Deserialize(DynamicPacket packet)
        {
            PlatformId = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataVersionupdateManager
    {
        private static readonly DataVersionupdateManager s_Instance = new DataVersionupdateManager();
        public static DataVersionupdateManager Instance { get { return s_Instance; } }

        private List<DataVersionupdate> m_DataList = new List<DataVersionupdate>();
        public List<DataVersionupdate> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataVersionupdate data = new DataVersionupdate();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataVersionupdate data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataVersionupdate GetDataByPlatformId(int key)
        {
            return m_DataList.Find(data => data.PlatformId == key);
        }
    }
}
