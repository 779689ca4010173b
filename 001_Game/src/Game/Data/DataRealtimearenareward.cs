using System.Collections.Generic;

namespace Game
{
    public class DataRealtimearenareward : IDynamicData
    {
        public string Text { get; private set; }
        public int ItemID1 { get; private set; }
        public int ItemNum1 { get; private set; }
        public int ItemID2 { get; private set; }
        public int ItemNum2 { get; private set; }
        public int ItemID3 { get; private set; }
        public int ItemNum3 { get; private set; }
        public int ItemID4 { get; private set; }
        public int ItemNum4 { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Text);
            packet.Write(ItemID1);
            packet.Write(ItemNum1);
            packet.Write(ItemID2);
            packet.Write(ItemNum2);
            packet.Write(ItemID3);
            packet.Write(ItemNum3);
            packet.Write(ItemID4);
            packet.Write(ItemNum4);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Text = packet.ReadString();
            ItemID1 = packet.ReadInt32();
            ItemNum1 = packet.ReadInt32();
            ItemID2 = packet.ReadInt32();
            ItemNum2 = packet.ReadInt32();
            ItemID3 = packet.ReadInt32();
            ItemNum3 = packet.ReadInt32();
            ItemID4 = packet.ReadInt32();
            ItemNum4 = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Text = reader.GetString(Text);
        }
    }

    public class DataRealtimearenarewardManager
    {
        private static readonly DataRealtimearenarewardManager s_Instance = new DataRealtimearenarewardManager();
        public static DataRealtimearenarewardManager Instance { get { return s_Instance; } }

        private List<DataRealtimearenareward> m_DataList = new List<DataRealtimearenareward>();
        public List<DataRealtimearenareward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataRealtimearenareward data = new DataRealtimearenareward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataRealtimearenareward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
