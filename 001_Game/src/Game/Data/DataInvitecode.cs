using System.Collections.Generic;

namespace Game
{
    public class DataInvitecode : IDynamicData
    {
        public int Money { get; private set; }
        public int Gold { get; private set; }
        public int ItemID { get; private set; }
        public int ItemNum { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Money);
            packet.Write(Gold);
            packet.Write(ItemID);
            packet.Write(ItemNum);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Money = packet.ReadInt32();
            Gold = packet.ReadInt32();
            ItemID = packet.ReadInt32();
            ItemNum = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataInvitecodeManager
    {
        private static readonly DataInvitecodeManager s_Instance = new DataInvitecodeManager();
        public static DataInvitecodeManager Instance { get { return s_Instance; } }

        private List<DataInvitecode> m_DataList = new List<DataInvitecode>();
        public List<DataInvitecode> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataInvitecode data = new DataInvitecode();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataInvitecode data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
