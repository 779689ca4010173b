using System.Collections.Generic;

namespace Game
{
    public class DataHolyskillbook : IDynamicData
    {
        public int ItemID { get; private set; }
        public int HolySkillID { get; private set; }
        public List<int> PosLimit { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ItemID);
            packet.Write(HolySkillID);
            packet.Write(PosLimit);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ItemID = packet.ReadInt32();
            HolySkillID = packet.ReadInt32();
            PosLimit = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataHolyskillbookManager
    {
        private static readonly DataHolyskillbookManager s_Instance = new DataHolyskillbookManager();
        public static DataHolyskillbookManager Instance { get { return s_Instance; } }

        private List<DataHolyskillbook> m_DataList = new List<DataHolyskillbook>();
        public List<DataHolyskillbook> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataHolyskillbook data = new DataHolyskillbook();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataHolyskillbook data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataHolyskillbook GetDataByItemID(int key)
        {
            return m_DataList.Find(data => data.ItemID == key);
        }
    }
}
