using System.Collections.Generic;

namespace Game
{
    public class DataTitle : IDynamicData
    {
        public string TitlePic { get; private set; }
        public string TitleName { get; private set; }
        public int ClassType { get; private set; }
        public int TitleTime { get; private set; }
        public string Attr1 { get; private set; }
        public int AttrValue1 { get; private set; }
        public string Attr2 { get; private set; }
        public int AttrValue2 { get; private set; }
        public string Attr3 { get; private set; }
        public int AttrValue3 { get; private set; }
        public string Attr4 { get; private set; }
        public int AttrValue4 { get; private set; }
        public string Attr5 { get; private set; }
        public int AttrValue5 { get; private set; }
        public string Condition { get; private set; }
        public string ClassName { get; private set; }
        public int ID { get; private set; }
        public int TitleLevel { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(TitlePic);
            packet.Write(TitleName);
            packet.Write(ClassType);
            packet.Write(TitleTime);
            packet.Write(Attr1);
            packet.Write(AttrValue1);
            packet.Write(Attr2);
            packet.Write(AttrValue2);
            packet.Write(Attr3);
            packet.Write(AttrValue3);
            packet.Write(Attr4);
            packet.Write(AttrValue4);
            packet.Write(Attr5);
            packet.Write(AttrValue5);
            packet.Write(Condition);
            packet.Write(ClassName);
            packet.Write(ID);
            packet.Write(TitleLevel);
        }

        public void Deserialize(DynamicPacket packet)
        {
            TitlePic = packet.ReadString();
            TitleName = packet.ReadString();
            ClassType = packet.ReadInt32();
            TitleTime = packet.ReadInt32();
            Attr1 = packet.ReadString();
            AttrValue1 = packet.ReadInt32();
            Attr2 = packet.ReadString();
            AttrValue2 = packet.ReadInt32();
            Attr3 = packet.ReadString();
            AttrValue3 = packet.ReadInt32();
            Attr4 = packet.ReadString();
            AttrValue4 = packet.ReadInt32();
            Attr5 = packet.ReadString();
            AttrValue5 = packet.ReadInt32();
            Condition = packet.ReadString();
            ClassName = packet.ReadString();
            ID = packet.ReadInt32();
            TitleLevel = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            TitlePic = reader.GetString(TitlePic);
            TitleName = reader.GetString(TitleName);
            Condition = reader.GetString(Condition);
            ClassName = reader.GetString(ClassName);
        }
    }

    public class DataTitleManager
    {
        private static readonly DataTitleManager s_Instance = new DataTitleManager();
        public static DataTitleManager Instance { get { return s_Instance; } }

        private List<DataTitle> m_DataList = new List<DataTitle>();
        public List<DataTitle> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataTitle data = new DataTitle();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataTitle data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataTitle GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }
    }
}
