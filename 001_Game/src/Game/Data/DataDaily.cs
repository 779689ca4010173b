using System.Collections.Generic;

namespace Game
{
    public class DataDaily : IDynamicData
    {
        public int Id { get; private set; }
        public int MaxNeedNum { get; private set; }
        public List<int> EctypeId { get; private set; }
        public int TaskPoint { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Id);
            packet.Write(MaxNeedNum);
            packet.Write(EctypeId);
            packet.Write(TaskPoint);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Id = packet.ReadInt32();
            MaxNeedNum = packet.ReadInt32();
            EctypeId = packet.ReadListInt32();
            TaskPoint = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataDailyManager
    {
        private static readonly DataDailyManager s_Instance = new DataDailyManager();
        public static DataDailyManager Instance { get { return s_Instance; } }

        private List<DataDaily> m_DataList = new List<DataDaily>();
        public List<DataDaily> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataDaily data = new DataDaily();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataDaily data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataDaily GetDataById(int key)
        {
            return m_DataList.Find(data => data.Id == key);
        }
    }
}
