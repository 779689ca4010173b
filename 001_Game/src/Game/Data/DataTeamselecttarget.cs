using System.Collections.Generic;

namespace Game
{
    public class DataTeamselecttarget : IDynamicData
    {
        public int EctypeID { get; private set; }
        public int StageIndex { get; private set; }
        public int DiffIndex { get; private set; }
        public string DiffName { get; private set; }
        public string ChapterName { get; private set; }
        public string StageName { get; private set; }
        public int ChapterIndex { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(EctypeID);
            packet.Write(StageIndex);
            packet.Write(DiffIndex);
            packet.Write(DiffName);
            packet.Write(ChapterName);
            packet.Write(StageName);
            packet.Write(ChapterIndex);
        }

        public void Deserialize(DynamicPacket packet)
        {
            EctypeID = packet.ReadInt32();
            StageIndex = packet.ReadInt32();
            DiffIndex = packet.ReadInt32();
            DiffName = packet.ReadString();
            ChapterName = packet.ReadString();
            StageName = packet.ReadString();
            ChapterIndex = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            DiffName = reader.GetString(DiffName);
            ChapterName = reader.GetString(ChapterName);
            StageName = reader.GetString(StageName);
        }
    }

    public class DataTeamselecttargetManager
    {
        private static readonly DataTeamselecttargetManager s_Instance = new DataTeamselecttargetManager();
        public static DataTeamselecttargetManager Instance { get { return s_Instance; } }

        private List<DataTeamselecttarget> m_DataList = new List<DataTeamselecttarget>();
        public List<DataTeamselecttarget> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataTeamselecttarget data = new DataTeamselecttarget();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataTeamselecttarget data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataTeamselecttarget> GetDataListByChapterIndex(int key)
        {
            return m_DataList.FindAll(data => data.ChapterIndex == key);
        }

        public List<DataTeamselecttarget> GetDataListByEctypeID(int key)
        {
            return m_DataList.FindAll(data => data.EctypeID == key);
        }
    }
}
