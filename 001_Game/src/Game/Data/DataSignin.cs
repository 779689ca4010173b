using System.Collections.Generic;

namespace Game
{
    public class DataSignin : IDynamicData
    {
        public int MaxLevel { get; private set; }
        public int SignDays { get; private set; }
        public int Exp { get; private set; }
        public int Money { get; private set; }
        public int BandGold { get; private set; }
        public int PKPoint { get; private set; }
        public List<int> ItemId { get; private set; }
        public List<int> ItemNum { get; private set; }
        public string Tip { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(MaxLevel);
            packet.Write(SignDays);
            packet.Write(Exp);
            packet.Write(Money);
            packet.Write(BandGold);
            packet.Write(PKPoint);
            packet.Write(ItemId);
            packet.Write(ItemNum);
            packet.Write(Tip);
        }

        public void Deserialize(DynamicPacket packet)
        {
            MaxLevel = packet.ReadInt32();
            SignDays = packet.ReadInt32();
            Exp = packet.ReadInt32();
            Money = packet.ReadInt32();
            BandGold = packet.ReadInt32();
            PKPoint = packet.ReadInt32();
            ItemId = packet.ReadListInt32();
            ItemNum = packet.ReadListInt32();
            Tip = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Tip = reader.GetString(Tip);
        }
    }

    public class DataSigninManager
    {
        private static readonly DataSigninManager s_Instance = new DataSigninManager();
        public static DataSigninManager Instance { get { return s_Instance; } }

        private List<DataSignin> m_DataList = new List<DataSignin>();
        public List<DataSignin> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataSignin data = new DataSignin();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataSignin data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
