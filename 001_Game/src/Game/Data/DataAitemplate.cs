using System.Collections.Generic;

namespace Game
{
    public class DataAitemplate : IDynamicData
    {
        public int AIID { get; private set; }
        public float HPMin { get; private set; }
        public float HPMax { get; private set; }
        public float DistanceX { get; private set; }
        public float DistanceZ { get; private set; }
        public int ChanceOfAction1 { get; private set; }
        public int Action1 { get; private set; }
        public int ChanceOfAction2 { get; private set; }
        public int Action2 { get; private set; }
        public int ChanceOfAction3 { get; private set; }
        public int Action3 { get; private set; }
        public int ChanceOfAction4 { get; private set; }
        public int Action4 { get; private set; }
        public int Action5 { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(AIID);
            packet.Write(HPMin);
            packet.Write(HPMax);
            packet.Write(DistanceX);
            packet.Write(DistanceZ);
            packet.Write(ChanceOfAction1);
            packet.Write(Action1);
            packet.Write(ChanceOfAction2);
            packet.Write(Action2);
            packet.Write(ChanceOfAction3);
            packet.Write(Action3);
            packet.Write(ChanceOfAction4);
            packet.Write(Action4);
            packet.Write(Action5);
        }

        public void Deserialize(DynamicPacket packet)
        {
            AIID = packet.ReadInt32();
            HPMin = packet.ReadFloat();
            HPMax = packet.ReadFloat();
            DistanceX = packet.ReadFloat();
            DistanceZ = packet.ReadFloat();
            ChanceOfAction1 = packet.ReadInt32();
            Action1 = packet.ReadInt32();
            ChanceOfAction2 = packet.ReadInt32();
            Action2 = packet.ReadInt32();
            ChanceOfAction3 = packet.ReadInt32();
            Action3 = packet.ReadInt32();
            ChanceOfAction4 = packet.ReadInt32();
            Action4 = packet.ReadInt32();
            Action5 = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataAitemplateManager
    {
        private static readonly DataAitemplateManager s_Instance = new DataAitemplateManager();
        public static DataAitemplateManager Instance { get { return s_Instance; } }

        private List<DataAitemplate> m_DataList = new List<DataAitemplate>();
        public List<DataAitemplate> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataAitemplate data = new DataAitemplate();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataAitemplate data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
