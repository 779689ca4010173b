using System.Collections.Generic;

namespace Game
{
    public class DataItemupgrade : IDynamicData
    {
        public int OldItem { get; private set; }
        public int OldItemNum { get; private set; }
        public int NewItem { get; private set; }
        public int NewItemNum { get; private set; }
        public int MaterialItem1 { get; private set; }
        public int MaterialItem2 { get; private set; }
        public int MaterialNum1 { get; private set; }
        public int MaterialNum2 { get; private set; }
        public int NeedMoney { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(OldItem);
            packet.Write(OldItemNum);
            packet.Write(NewItem);
            packet.Write(NewItemNum);
            packet.Write(MaterialItem1);
            packet.Write(MaterialItem2);
            packet.Write(MaterialNum1);
            packet.Write(MaterialNum2);
            packet.Write(NeedMoney);
        }

        public void Deserialize(DynamicPacket packet)
        {
            OldItem = packet.ReadInt32();
            OldItemNum = packet.ReadInt32();
            NewItem = packet.ReadInt32();
            NewItemNum = packet.ReadInt32();
            MaterialItem1 = packet.ReadInt32();
            MaterialItem2 = packet.ReadInt32();
            MaterialNum1 = packet.ReadInt32();
            MaterialNum2 = packet.ReadInt32();
            NeedMoney = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataItemupgradeManager
    {
        private static readonly DataItemupgradeManager s_Instance = new DataItemupgradeManager();
        public static DataItemupgradeManager Instance { get { return s_Instance; } }

        private List<DataItemupgrade> m_DataList = new List<DataItemupgrade>();
        public List<DataItemupgrade> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataItemupgrade data = new DataItemupgrade();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataItemupgrade data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataItemupgrade GetDataByOldItem(int key)
        {
            return m_DataList.Find(data => data.OldItem == key);
        }
    }
}
