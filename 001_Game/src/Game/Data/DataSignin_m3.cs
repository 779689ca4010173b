using System.Collections.Generic;

namespace Game
{
    public class DataSignin_m3 : IDynamicData
    {
        public int Type { get; private set; }
        public int SignDays { get; private set; }
        public int Exp { get; private set; }
        public int Money { get; private set; }
        public int BandGold { get; private set; }
        public int PKPoint { get; private set; }
        public int ItemId { get; private set; }
        public int ItemNum { get; private set; }
        public string Tip { get; private set; }
        public int VipLv { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Type);
            packet.Write(SignDays);
            packet.Write(Exp);
            packet.Write(Money);
            packet.Write(BandGold);
            packet.Write(PKPoint);
            packet.Write(ItemId);
            packet.Write(ItemNum);
            packet.Write(Tip);
            packet.Write(VipLv);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Type = packet.ReadInt32();
            SignDays = packet.ReadInt32();
            Exp = packet.ReadInt32();
            Money = packet.ReadInt32();
            BandGold = packet.ReadInt32();
            PKPoint = packet.ReadInt32();
            ItemId = packet.ReadInt32();
            ItemNum = packet.ReadInt32();
            Tip = packet.ReadString();
            VipLv = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Tip = reader.GetString(Tip);
        }
    }

    public class DataSignin_m3Manager
    {
        private static readonly DataSignin_m3Manager s_Instance = new DataSignin_m3Manager();
        public static DataSignin_m3Manager Instance { get { return s_Instance; } }

        private List<DataSignin_m3> m_DataList = new List<DataSignin_m3>();
        public List<DataSignin_m3> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataSignin_m3 data = new DataSignin_m3();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataSignin_m3 data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
