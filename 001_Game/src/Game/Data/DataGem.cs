using System.Collections.Generic;

namespace Game
{
    public class DataGem : IDynamicData
    {
        public int ItemID { get; private set; }
        public int GemComposeNum { get; private set; }
        public List<string> Attr { get; private set; }
        public List<int> AttrValue { get; private set; }
        public int InsertLevel { get; private set; }
        public List<int> InsertPos { get; private set; }
        public int UnbandGold { get; private set; }
        public int GemComposeTarget { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ItemID);
            packet.Write(GemComposeNum);
            packet.Write(Attr);
            packet.Write(AttrValue);
            packet.Write(InsertLevel);
            packet.Write(InsertPos);
            packet.Write(UnbandGold);
            packet.Write(GemComposeTarget);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ItemID = packet.ReadInt32();
            GemComposeNum = packet.ReadInt32();
            { List<string> v; packet.Read(out v); Attr = v; }
            AttrValue = packet.ReadListInt32();
            InsertLevel = packet.ReadInt32();
            InsertPos = packet.ReadListInt32();
            UnbandGold = packet.ReadInt32();
            GemComposeTarget = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataGemManager
    {
        private static readonly DataGemManager s_Instance = new DataGemManager();
        public static DataGemManager Instance { get { return s_Instance; } }

        private List<DataGem> m_DataList = new List<DataGem>();
        public List<DataGem> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGem data = new DataGem();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGem data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
