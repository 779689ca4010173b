using System.Collections.Generic;

namespace Game
{
    public class DataAiaction : IDynamicData
    {
        public int ActionID { get; private set; }
        public string ActionType { get; private set; }
        public int Param1 { get; private set; }
        public int Param2 { get; private set; }
        public int Param3 { get; private set; }
        public int Param4 { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ActionID);
            packet.Write(ActionType);
            packet.Write(Param1);
            packet.Write(Param2);
            packet.Write(Param3);
            packet.Write(Param4);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ActionID = packet.ReadInt32();
            ActionType = packet.ReadString();
            Param1 = packet.ReadInt32();
            Param2 = packet.ReadInt32();
            Param3 = packet.ReadInt32();
            Param4 = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataAiactionManager
    {
        private static readonly DataAiactionManager s_Instance = new DataAiactionManager();
        public static DataAiactionManager Instance { get { return s_Instance; } }

        private List<DataAiaction> m_DataList = new List<DataAiaction>();
        public List<DataAiaction> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataAiaction data = new DataAiaction();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataAiaction data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataAiaction GetDataByActionID(int key)
        {
            return m_DataList.Find(data => data.ActionID == key);
        }
    }
}
