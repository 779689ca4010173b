using System.Collections.Generic;

namespace Game
{
    public class DataRoomstepManager
    {
        private static readonly DataRoomstepManager s_Instance = new DataRoomstepManager();
        public static DataRoomstepManager Instance { get { return s_Instance; } }

        private List<DataRoomstep> m_DataList = new List<DataRoomstep>();
        public List<DataRoomstep> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataRoomstep data = new DataRoomstep();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataRoomstep data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataRoomstep GetDataByRoomID(int key)
        {
            return m_DataList.Find(data => data.RoomID == key);
        }

        public List<DataRoomstep> GetDataListByRoomID(int key)
        {
            return m_DataList.FindAll(data => data.RoomID == key);
        }
    }
}
