using System.Collections.Generic;

namespace Game
{
    public class DataTimechallengereward : IDynamicData
    {
        public int EctypeID { get; private set; }
        public int S3_KillNum { get; private set; }
        public int S3_Money { get; private set; }
        public int S3_Exp { get; private set; }
        public string S3_Item { get; private set; }
        public int S2_KillNum { get; private set; }
        public int S2_Money { get; private set; }
        public int S2_Exp { get; private set; }
        public string S2_Item { get; private set; }
        public int S1_Money { get; private set; }
        public int S1_Exp { get; private set; }
        public string S1_Item { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(EctypeID);
            packet.Write(S3_KillNum);
            packet.Write(S3_Money);
            packet.Write(S3_Exp);
            packet.Write(S3_Item);
            packet.Write(S2_KillNum);
            packet.Write(S2_Money);
            packet.Write(S2_Exp);
            packet.Write(S2_Item);
            packet.Write(S1_Money);
            packet.Write(S1_Exp);
            packet.Write(S1_Item);
        }

        public void Deserialize(DynamicPacket packet)
        {
            EctypeID = packet.ReadInt32();
            S3_KillNum = packet.ReadInt32();
            S3_Money = packet.ReadInt32();
            S3_Exp = packet.ReadInt32();
            S3_Item = packet.ReadString();
            S2_KillNum = packet.ReadInt32();
            S2_Money = packet.ReadInt32();
            S2_Exp = packet.ReadInt32();
            S2_Item = packet.ReadString();
            S1_Money = packet.ReadInt32();
            S1_Exp = packet.ReadInt32();
            S1_Item = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataTimechallengerewardManager
    {
        private static readonly DataTimechallengerewardManager s_Instance = new DataTimechallengerewardManager();
        public static DataTimechallengerewardManager Instance { get { return s_Instance; } }

        private List<DataTimechallengereward> m_DataList = new List<DataTimechallengereward>();
        public List<DataTimechallengereward> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataTimechallengereward data = new DataTimechallengereward();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataTimechallengereward data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataTimechallengereward GetDataByEctypeID(int key)
        {
            return m_DataList.Find(data => data.EctypeID == key);
        }
    }
}
