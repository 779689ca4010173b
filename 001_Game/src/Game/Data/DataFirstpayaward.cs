using System.Collections.Generic;

namespace Game
{
    public class DataFirstpayaward : IDynamicData
    {
        public List<int> FirstPayAwardItemID1 { get; private set; }
        public List<int> FirstPayAwardItem1num { get; private set; }
        public int FirstPayAwardItemID2 { get; private set; }
        public int FirstPayAwardItemID3 { get; private set; }
        public int FirstPayAwardItemID4 { get; private set; }
        public int FirstPayAwardItemID5 { get; private set; }
        public int FirstPayAwardItem2num { get; private set; }
        public int FirstPayAwardItem3num { get; private set; }
        public int FirstPayAwardItem4num { get; private set; }
        public int FirstPayAwardItem5num { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(FirstPayAwardItemID1);
            packet.Write(FirstPayAwardItem1num);
            packet.Write(FirstPayAwardItemID2);
            packet.Write(FirstPayAwardItemID3);
            packet.Write(FirstPayAwardItemID4);
            packet.Write(FirstPayAwardItemID5);
            packet.Write(FirstPayAwardItem2num);
            packet.Write(FirstPayAwardItem3num);
            packet.Write(FirstPayAwardItem4num);
            packet.Write(FirstPayAwardItem5num);
        }

        public void Deserialize(DynamicPacket packet)
        {
            FirstPayAwardItemID1 = packet.ReadListInt32();
            FirstPayAwardItem1num = packet.ReadListInt32();
            FirstPayAwardItemID2 = packet.ReadInt32();
            FirstPayAwardItemID3 = packet.ReadInt32();
            FirstPayAwardItemID4 = packet.ReadInt32();
            FirstPayAwardItemID5 = packet.ReadInt32();
            FirstPayAwardItem2num = packet.ReadInt32();
            FirstPayAwardItem3num = packet.ReadInt32();
            FirstPayAwardItem4num = packet.ReadInt32();
            FirstPayAwardItem5num = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataFirstpayawardManager
    {
        private static readonly DataFirstpayawardManager s_Instance = new DataFirstpayawardManager();
        public static DataFirstpayawardManager Instance { get { return s_Instance; } }

        private List<DataFirstpayaward> m_DataList = new List<DataFirstpayaward>();
        public List<DataFirstpayaward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataFirstpayaward data = new DataFirstpayaward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataFirstpayaward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
