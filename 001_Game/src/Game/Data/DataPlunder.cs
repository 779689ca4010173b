using System.Collections.Generic;

namespace Game
{
    public class DataPlunder : IDynamicData
    {
        public int DefaultMagic { get; private set; }
        public float Time { get; private set; }
        public int WorldmapID { get; private set; }
        public float MePosX { get; private set; }
        public float MePosY { get; private set; }
        public float OtherPosX { get; private set; }
        public float OtherPosY { get; private set; }
        public int PlunderType { get; private set; }
        public int TreasureType { get; private set; }
        public int PlunderId { get; private set; }
        public int OverTime { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(DefaultMagic);
            packet.Write(Time);
            packet.Write(WorldmapID);
            packet.Write(MePosX);
            packet.Write(MePosY);
            packet.Write(OtherPosX);
            packet.Write(OtherPosY);
            packet.Write(PlunderType);
            packet.Write(TreasureType);
            packet.Write(PlunderId);
            packet.Write(OverTime);
        }

        public void Deserialize(DynamicPacket packet)
        {
            DefaultMagic = packet.ReadInt32();
            Time = packet.ReadFloat();
            WorldmapID = packet.ReadInt32();
            MePosX = packet.ReadFloat();
            MePosY = packet.ReadFloat();
            OtherPosX = packet.ReadFloat();
            OtherPosY = packet.ReadFloat();
            PlunderType = packet.ReadInt32();
            TreasureType = packet.ReadInt32();
            PlunderId = packet.ReadInt32();
            OverTime = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataPlunderManager
    {
        private static readonly DataPlunderManager s_Instance = new DataPlunderManager();
        public static DataPlunderManager Instance { get { return s_Instance; } }

        private List<DataPlunder> m_DataList = new List<DataPlunder>();
        public List<DataPlunder> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPlunder data = new DataPlunder();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPlunder data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPlunder GetDataByPlunderId(int key)
        {
            return m_DataList.Find(data => data.PlunderId == key);
        }
    }
}
