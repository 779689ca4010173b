using System.Collections.Generic;

namespace Game
{
    public class DataBattleconfig : IDynamicData
    {
        public string NPCName { get; private set; }
        public int NPCAttr { get; private set; }
        public int ToNPCWin_Base { get; private set; }
        public int ToNPCLose_Base { get; private set; }
        public int MapID { get; private set; }
        public float DefaultMagic { get; private set; }
        public List<float> Pos_1p { get; private set; }
        public List<float> Pos_2p { get; private set; }
        public float BattleTime { get; private set; }
        public float MatchTime { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(NPCName);
            packet.Write(NPCAttr);
            packet.Write(ToNPCWin_Base);
            packet.Write(ToNPCLose_Base);
            packet.Write(MapID);
            packet.Write(DefaultMagic);
            packet.Write(Pos_1p);
            packet.Write(Pos_2p);
            packet.Write(BattleTime);
            packet.Write(MatchTime);
        }

        public void Deserialize(DynamicPacket packet)
        {
            NPCName = packet.ReadString();
            NPCAttr = packet.ReadInt32();
            ToNPCWin_Base = packet.ReadInt32();
            ToNPCLose_Base = packet.ReadInt32();
            MapID = packet.ReadInt32();
            DefaultMagic = packet.ReadFloat();
            Pos_1p = packet.ReadListFloat();
            Pos_2p = packet.ReadListFloat();
            BattleTime = packet.ReadFloat();
            MatchTime = packet.ReadFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
            NPCName = reader.GetString(NPCName);
        }
    }

    public class DataBattleconfigManager
    {
        private static readonly DataBattleconfigManager s_Instance = new DataBattleconfigManager();
        public static DataBattleconfigManager Instance { get { return s_Instance; } }

        private List<DataBattleconfig> m_DataList = new List<DataBattleconfig>();
        public List<DataBattleconfig> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataBattleconfig data = new DataBattleconfig();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataBattleconfig data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
