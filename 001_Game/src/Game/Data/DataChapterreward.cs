using System.Collections.Generic;

namespace Game
{
    public class DataChapterreward : IDynamicData
    {
        public int Chapter { get; private set; }
        public int StarNum { get; private set; }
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
            packet.Write(Chapter);
            packet.Write(StarNum);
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
            Chapter = packet.ReadInt32();
            StarNum = packet.ReadInt32();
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
        }
    }

    public class DataChapterrewardManager
    {
        private static readonly DataChapterrewardManager s_Instance = new DataChapterrewardManager();
        public static DataChapterrewardManager Instance { get { return s_Instance; } }

        private List<DataChapterreward> m_DataList = new List<DataChapterreward>();
        public List<DataChapterreward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataChapterreward data = new DataChapterreward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataChapterreward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataChapterreward> GetDataListByChapter(int key)
        {
            return m_DataList.FindAll(data => data.Chapter == key);
        }
    }
}
