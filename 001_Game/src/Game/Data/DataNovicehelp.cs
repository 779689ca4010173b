using System.Collections.Generic;

namespace Game
{
    public class DataNovicehelp : IDynamicData
    {
        public int ID { get; private set; }
        public List<int> SubsetID { get; private set; }
        public int EctypeCondition { get; private set; }
        public int HelpType { get; private set; }
        public string ControlID { get; private set; }
        public int NPCId { get; private set; }
        public int Effect { get; private set; }
        public int IndexCategory { get; private set; }
        public int CategoryID { get; private set; }
        public int SecondaryListitem { get; private set; }
        public int Locked { get; private set; }
        public int CategoryButton { get; private set; }
        public int SpecialType { get; private set; }
        public string SpecialObject { get; private set; }
        public int LearningSkill { get; private set; }
        public int ArrowType { get; private set; }
        public float OffsetX { get; private set; }
        public float OffsetY { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(SubsetID);
            packet.Write(EctypeCondition);
            packet.Write(HelpType);
            packet.Write(ControlID);
            packet.Write(NPCId);
            packet.Write(Effect);
            packet.Write(IndexCategory);
            packet.Write(CategoryID);
            packet.Write(SecondaryListitem);
            packet.Write(Locked);
            packet.Write(CategoryButton);
            packet.Write(SpecialType);
            packet.Write(SpecialObject);
            packet.Write(LearningSkill);
            packet.Write(ArrowType);
            packet.Write(OffsetX);
            packet.Write(OffsetY);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            SubsetID = packet.ReadListInt32();
            EctypeCondition = packet.ReadInt32();
            HelpType = packet.ReadInt32();
            ControlID = packet.ReadString();
            NPCId = packet.ReadInt32();
            Effect = packet.ReadInt32();
            IndexCategory = packet.ReadInt32();
            CategoryID = packet.ReadInt32();
            SecondaryListitem = packet.ReadInt32();
            Locked = packet.ReadInt32();
            CategoryButton = packet.ReadInt32();
            SpecialType = packet.ReadInt32();
            SpecialObject = packet.ReadString();
            LearningSkill = packet.ReadInt32();
            ArrowType = packet.ReadInt32();
            OffsetX = packet.ReadFloat();
            OffsetY = packet.ReadFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataNovicehelpManager
    {
        private static readonly DataNovicehelpManager s_Instance = new DataNovicehelpManager();
        public static DataNovicehelpManager Instance { get { return s_Instance; } }

        private List<DataNovicehelp> m_DataList = new List<DataNovicehelp>();
        public List<DataNovicehelp> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataNovicehelp data = new DataNovicehelp();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataNovicehelp data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataNovicehelp GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }
    }
}
