using System.Collections.Generic;

namespace Game
{
    public class DataEchochrome : IDynamicData
    {
        public int EchochromeId { get; private set; }
        public float Time { get; private set; }
        public float DefaultMagic { get; private set; }
        public int RewardId { get; private set; }
        public float OtherPosX { get; private set; }
        public float OtherPosY { get; private set; }
        public int WorldmapID { get; private set; }
        public float MePosX { get; private set; }
        public float MePosY { get; private set; }
        public int AiId { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(EchochromeId);
            packet.Write(Time);
            packet.Write(DefaultMagic);
            packet.Write(RewardId);
            packet.Write(OtherPosX);
            packet.Write(OtherPosY);
            packet.Write(WorldmapID);
            packet.Write(MePosX);
            packet.Write(MePosY);
            packet.Write(AiId);
        }

        public void Deserialize(DynamicPacket packet)
        {
            EchochromeId = packet.ReadInt32();
            Time = packet.ReadFloat();
            DefaultMagic = packet.ReadFloat();
            RewardId = packet.ReadInt32();
            OtherPosX = packet.ReadFloat();
            OtherPosY = packet.ReadFloat();
            WorldmapID = packet.ReadInt32();
            MePosX = packet.ReadFloat();
            MePosY = packet.ReadFloat();
            AiId = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataEchochromeManager
    {
        private static readonly DataEchochromeManager s_Instance = new DataEchochromeManager();
        public static DataEchochromeManager Instance { get { return s_Instance; } }

        private List<DataEchochrome> m_DataList = new List<DataEchochrome>();
        public List<DataEchochrome> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataEchochrome data = new DataEchochrome();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataEchochrome data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataEchochrome GetDataByEchochromeId(int key)
        {
            return m_DataList.Find(data => data.EchochromeId == key);
        }
    }
}
