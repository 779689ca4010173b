using System.Collections.Generic;

namespace Game
{
    public class DataRandectypebasic : IDynamicData
    {
        public int ChallengeID { get; private set; }
        public int ImpExp { get; private set; }
        public int BossID { get; private set; }
        public string Name { get; private set; }
        public int Star { get; private set; }
        public int Power { get; private set; }
        public float UIScale { get; private set; }
        public int EctypeID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ChallengeID);
            packet.Write(ImpExp);
            packet.Write(BossID);
            packet.Write(Name);
            packet.Write(Star);
            packet.Write(Power);
            packet.Write(UIScale);
            packet.Write(EctypeID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ChallengeID = packet.ReadInt32();
            ImpExp = packet.ReadInt32();
            BossID = packet.ReadInt32();
            Name = packet.ReadString();
            Star = packet.ReadInt32();
            Power = packet.ReadInt32();
            UIScale = packet.ReadFloat();
            EctypeID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Name = reader.GetString(Name);
        }
    }

    public class DataRandectypebasicManager
    {
        private static readonly DataRandectypebasicManager s_Instance = new DataRandectypebasicManager();
        public static DataRandectypebasicManager Instance { get { return s_Instance; } }

        private List<DataRandectypebasic> m_DataList = new List<DataRandectypebasic>();
        public List<DataRandectypebasic> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataRandectypebasic data = new DataRandectypebasic();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataRandectypebasic data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataRandectypebasic GetDataByChallengeID(int key)
        {
            return m_DataList.Find(data => data.ChallengeID == key);
        }

        public List<DataRandectypebasic> GetDataListByEctypeID(int key)
        {
            return m_DataList.FindAll(data => data.EctypeID == key);
        }
    }
}
