using System.Collections.Generic;

namespace Game
{
    public class DataInviteaward : IDynamicData
    {
        public int ID { get; private set; }
        public int PeopleTarget { get; private set; }
        public int ItemID { get; private set; }
        public int ItemNum { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(PeopleTarget);
            packet.Write(ItemID);
            packet.Write(ItemNum);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            PeopleTarget = packet.ReadInt32();
            ItemID = packet.ReadInt32();
            ItemNum = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataInviteawardManager
    {
        private static readonly DataInviteawardManager s_Instance = new DataInviteawardManager();
        public static DataInviteawardManager Instance { get { return s_Instance; } }

        private List<DataInviteaward> m_DataList = new List<DataInviteaward>();
        public List<DataInviteaward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataInviteaward data = new DataInviteaward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataInviteaward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataInviteaward GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }
    }
}
