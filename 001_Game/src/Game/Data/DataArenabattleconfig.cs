using System.Collections.Generic;

namespace Game
{
    public class DataArenabattleconfig : IDynamicData
    {
        public float MePosX { get; private set; }
        public float MePosY { get; private set; }
        public float OtherPosX { get; private set; }
        public float OtherPosY { get; private set; }
        public int MapID { get; private set; }
        public float NPCAttrRandomMin { get; private set; }
        public float NPCAttrRandomMax { get; private set; }
        public int DefaultMagic { get; private set; }
        public float Time { get; private set; }
        public int PayValue { get; private set; }
        public string Rules { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(MePosX);
            packet.Write(MePosY);
            packet.Write(OtherPosX);
            packet.Write(OtherPosY);
            packet.Write(MapID);
            packet.Write(NPCAttrRandomMin);
            packet.Write(NPCAttrRandomMax);
            packet.Write(DefaultMagic);
            packet.Write(Time);
            packet.Write(PayValue);
            packet.Write(Rules);
        }

        public void Deserialize(DynamicPacket packet)
        {
            MePosX = packet.ReadFloat();
            MePosY = packet.ReadFloat();
            OtherPosX = packet.ReadFloat();
            OtherPosY = packet.ReadFloat();
            MapID = packet.ReadInt32();
            NPCAttrRandomMin = packet.ReadFloat();
            NPCAttrRandomMax = packet.ReadFloat();
            DefaultMagic = packet.ReadInt32();
            Time = packet.ReadFloat();
            PayValue = packet.ReadInt32();
            Rules = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataArenabattleconfigManager
    {
        private static readonly DataArenabattleconfigManager s_Instance = new DataArenabattleconfigManager();
        public static DataArenabattleconfigManager Instance { get { return s_Instance; } }

        private List<DataArenabattleconfig> m_DataList = new List<DataArenabattleconfig>();
        public List<DataArenabattleconfig> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataArenabattleconfig data = new DataArenabattleconfig();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataArenabattleconfig data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
