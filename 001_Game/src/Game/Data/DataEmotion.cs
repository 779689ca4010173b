using System.Collections.Generic;

namespace Game
{
    public class DataEmotion : IDynamicData
    {
        public string Expression { get; private set; }
        public int EmotionID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Expression);
            packet.Write(EmotionID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Expression = packet.ReadString();
            EmotionID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataEmotionManager
    {
        private static readonly DataEmotionManager s_Instance = new DataEmotionManager();
        public static DataEmotionManager Instance { get { return s_Instance; } }

        private List<DataEmotion> m_DataList = new List<DataEmotion>();
        public List<DataEmotion> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataEmotion data = new DataEmotion();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataEmotion data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataEmotion GetDataByEmotionID(int key)
        {
            return m_DataList.Find(data => data.EmotionID == key);
        }

        public DataEmotion GetDataByExpression(string key)
        {
            return m_DataList.Find(data => data.Expression == key);
        }
    }
}
