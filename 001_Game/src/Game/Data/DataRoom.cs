using System.Collections.Generic;

namespace Game
{
    public class DataRoom : IDynamicData
    {
        public int RoomID { get; private set; }
        public int Face { get; private set; }
        public float StartPosX { get; private set; }
        public float StartPosY { get; private set; }
        public float FailTime { get; private set; }
        public float WayPointPosX { get; private set; }
        public float WayPointPosY { get; private set; }
        public float WayPointAreaLength { get; private set; }
        public bool HaveWayPoint { get; private set; }
        public int MapID { get; private set; }
        public string MapBgMusic { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(RoomID);
            packet.Write(Face);
            packet.Write(StartPosX);
            packet.Write(StartPosY);
            packet.Write(FailTime);
            packet.Write(WayPointPosX);
            packet.Write(WayPointPosY);
            packet.Write(WayPointAreaLength);
            packet.Write(HaveWayPoint);
            packet.Write(MapID);
            packet.Write(MapBgMusic);
        }

        public void Deserialize(DynamicPacket packet)
        {
            RoomID = packet.ReadInt32();
            Face = packet.ReadInt32();
            StartPosX = packet.ReadFloat();
            StartPosY = packet.ReadFloat();
            FailTime = packet.ReadFloat();
            WayPointPosX = packet.ReadFloat();
            WayPointPosY = packet.ReadFloat();
            WayPointAreaLength = packet.ReadFloat();
            HaveWayPoint = packet.ReadBoolean();
            MapID = packet.ReadInt32();
            MapBgMusic = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataRoomManager
    {
        private static readonly DataRoomManager s_Instance = new DataRoomManager();
        public static DataRoomManager Instance { get { return s_Instance; } }

        private List<DataRoom> m_DataList = new List<DataRoom>();
        public List<DataRoom> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataRoom data = new DataRoom();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataRoom data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataRoom GetDataByRoomID(int key)
        {
            return m_DataList.Find(data => data.RoomID == key);
        }
    }
}
