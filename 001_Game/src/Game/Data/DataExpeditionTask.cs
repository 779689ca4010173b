using System.Collections.Generic;

namespace Game
{
    public class DataExpeditionTask : IDynamicData
    {
        public string TaskName { get; private set; }
        public List<int> RequirementParameter { get; private set; }
        public int[] RequirementType { get; private set; }
        public int TaskID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(TaskName);
            packet.Write(RequirementParameter);
            packet.Write(RequirementType);
            packet.Write(TaskID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            TaskName = packet.ReadString();
            RequirementParameter = packet.ReadListInt32();
            RequirementType = packet.ReadInts();
            TaskID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            TaskName = reader.GetString(TaskName);
        }
    }

    public class DataExpeditionTaskManager
    {
        private static readonly DataExpeditionTaskManager s_Instance = new DataExpeditionTaskManager();
        public static DataExpeditionTaskManager Instance { get { return s_Instance; } }

        private List<DataExpeditionTask> m_DataList = new List<DataExpeditionTask>();
        public List<DataExpeditionTask> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataExpeditionTask data = new DataExpeditionTask();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataExpeditionTask data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataExpeditionTask GetDataByTaskID(int key)
        {
            return m_DataList.Find(data => data.TaskID == key);
        }
    }
}
