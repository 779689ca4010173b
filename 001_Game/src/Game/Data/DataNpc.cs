using System.Collections.Generic;

namespace Game
{
    public class DataNpc : IDynamicData
    {
        public int NpcId { get; private set; }
        public bool NeedBron { get; private set; }
        public float NpcMapX { get; private set; }
        public float NpcMapY { get; private set; }
        public int NpcMapId { get; private set; }
        public bool Disappeared { get; private set; }
        public string NpcTitle { get; private set; }
        public string ModelPath { get; private set; }
        public float NpcBodyModify { get; private set; }
        public string NpcName { get; private set; }
        public string NpcTalk { get; private set; }
        public float NpcDir { get; private set; }
        public List<int> NpcType { get; private set; }
        public int TargetHead { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(NpcId);
            packet.Write(NeedBron);
            packet.Write(NpcMapX);
            packet.Write(NpcMapY);
            packet.Write(NpcMapId);
            packet.Write(Disappeared);
            packet.Write(NpcTitle);
            packet.Write(ModelPath);
            packet.Write(NpcBodyModify);
            packet.Write(NpcName);
            packet.Write(NpcTalk);
            packet.Write(NpcDir);
            packet.Write(NpcType);
            packet.Write(TargetHead);
        }

        public void Deserialize(DynamicPacket packet)
        {
            NpcId = packet.ReadInt32();
            NeedBron = packet.ReadBoolean();
            NpcMapX = packet.ReadFloat();
            NpcMapY = packet.ReadFloat();
            NpcMapId = packet.ReadInt32();
            Disappeared = packet.ReadBoolean();
            NpcTitle = packet.ReadString();
            ModelPath = packet.ReadString();
            NpcBodyModify = packet.ReadFloat();
            NpcName = packet.ReadString();
            NpcTalk = packet.ReadString();
            NpcDir = packet.ReadFloat();
            NpcType = packet.ReadListInt32();
            TargetHead = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            NpcTitle = reader.GetString(NpcTitle);
            NpcName = reader.GetString(NpcName);
            NpcTalk = reader.GetString(NpcTalk);
        }
    }

    public class DataNpcManager
    {
        private static readonly DataNpcManager s_Instance = new DataNpcManager();
        public static DataNpcManager Instance { get { return s_Instance; } }

        private List<DataNpc> m_DataList = new List<DataNpc>();
        public List<DataNpc> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataNpc data = new DataNpc();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataNpc data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataNpc GetDataByNpcId(int key)
        {
            return m_DataList.Find(data => data.NpcId == key);
        }
    }
}
