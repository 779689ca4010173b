using System.Collections.Generic;

namespace Game
{
    public class DataStory : IDynamicData
    {
        public int StoryID { get; private set; }
        public List<int> Effect { get; private set; }
        public int CameraMove { get; private set; }
        public float CameraTargetPosX { get; private set; }
        public float CameraSpeed { get; private set; }
        public int Step { get; private set; }
        public int PlayerDead { get; private set; }
        public List<int> NPCID { get; private set; }
        public List<string> Action { get; private set; }
        public int Speaker { get; private set; }
        public string Text { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(StoryID);
            packet.Write(Effect);
            packet.Write(CameraMove);
            packet.Write(CameraTargetPosX);
            packet.Write(CameraSpeed);
            packet.Write(Step);
            packet.Write(PlayerDead);
            packet.Write(NPCID);
            packet.Write(Action);
            packet.Write(Speaker);
            packet.Write(Text);
        }

        public void Deserialize(DynamicPacket packet)
        {
            StoryID = packet.ReadInt32();
            Effect = packet.ReadListInt32();
            CameraMove = packet.ReadInt32();
            CameraTargetPosX = packet.ReadFloat();
            CameraSpeed = packet.ReadFloat();
            Step = packet.ReadInt32();
            PlayerDead = packet.ReadInt32();
            NPCID = packet.ReadListInt32();
            List<string> action;
            packet.Read(out action);
            Action = action;
            Speaker = packet.ReadInt32();
            Text = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Text = reader.GetString(Text);
        }
    }

    public class DataStoryManager
    {
        private static readonly DataStoryManager s_Instance = new DataStoryManager();
        public static DataStoryManager Instance { get { return s_Instance; } }

        private List<DataStory> m_DataList = new List<DataStory>();
        public List<DataStory> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataStory data = new DataStory();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataStory data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataStory GetDataByStoryID(int key)
        {
            return m_DataList.Find(data => data.StoryID == key);
        }

        public List<DataStory> GetDataListByStoryID(int key)
        {
            return m_DataList.FindAll(data => data.StoryID == key);
        }
    }
}
