using System.Collections.Generic;

namespace Game
{
    public class DataChallenge : IDynamicData
    {
        public int Id { get; private set; }
        public int NeedNum { get; private set; }
        public int Sort { get; private set; }
        public int FrontId { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Id);
            packet.Write(NeedNum);
            packet.Write(Sort);
            packet.Write(FrontId);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Id = packet.ReadInt32();
            NeedNum = packet.ReadInt32();
            Sort = packet.ReadInt32();
            FrontId = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataChallengeManager
    {
        private static readonly DataChallengeManager s_Instance = new DataChallengeManager();
        public static DataChallengeManager Instance { get { return s_Instance; } }

        private List<DataChallenge> m_DataList = new List<DataChallenge>();
        public List<DataChallenge> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataChallenge data = new DataChallenge();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataChallenge data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataChallenge GetDataById(int key)
        {
            return m_DataList.Find(data => data.Id == key);
        }
    }
}
