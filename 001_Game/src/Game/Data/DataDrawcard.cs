using System.Collections.Generic;

namespace Game
{
    public class DataDrawcard : IDynamicData
    {
        public int DrawCardID { get; private set; }
        public int CardVIPLv1 { get; private set; }
        public List<int> CardCost1 { get; private set; }
        public int CardVIPLv2 { get; private set; }
        public List<int> CardCost2 { get; private set; }
        public int CardVIPLv3 { get; private set; }
        public List<int> CardCost3 { get; private set; }
        public int CardVIPLv4 { get; private set; }
        public List<int> CardCost4 { get; private set; }
        public int CardVIPLv5 { get; private set; }
        public List<int> CardCost5 { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(DrawCardID);
            packet.Write(CardVIPLv1);
            packet.Write(CardCost1);
            packet.Write(CardVIPLv2);
            packet.Write(CardCost2);
            packet.Write(CardVIPLv3);
            packet.Write(CardCost3);
            packet.Write(CardVIPLv4);
            packet.Write(CardCost4);
            packet.Write(CardVIPLv5);
            packet.Write(CardCost5);
        }

        public void Deserialize(DynamicPacket packet)
        {
            DrawCardID = packet.ReadInt32();
            CardVIPLv1 = packet.ReadInt32();
            CardCost1 = packet.ReadListInt32();
            CardVIPLv2 = packet.ReadInt32();
            CardCost2 = packet.ReadListInt32();
            CardVIPLv3 = packet.ReadInt32();
            CardCost3 = packet.ReadListInt32();
            CardVIPLv4 = packet.ReadInt32();
            CardCost4 = packet.ReadListInt32();
            CardVIPLv5 = packet.ReadInt32();
            CardCost5 = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataDrawcardManager
    {
        private static readonly DataDrawcardManager s_Instance = new DataDrawcardManager();
        public static DataDrawcardManager Instance { get { return s_Instance; } }

        private List<DataDrawcard> m_DataList = new List<DataDrawcard>();
        public List<DataDrawcard> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataDrawcard data = new DataDrawcard();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataDrawcard data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataDrawcard GetDataByDrawCardID(int key)
        {
            return m_DataList.Find(data => data.DrawCardID == key);
        }
    }
}
