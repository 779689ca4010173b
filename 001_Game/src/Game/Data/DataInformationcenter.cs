using System.Collections.Generic;

namespace Game
{
    public class DataInformationcenter : IDynamicData
    {
        public int VER { get; private set; }
        public string StartTime { get; private set; }
        public string EndTime { get; private set; }
        public bool NewExist { get; private set; }
        public int ID { get; private set; }
        public bool ButtonExist { get; private set; }
        public int ShowItem1 { get; private set; }
        public int ShowItem2 { get; private set; }
        public int ShowItem3 { get; private set; }
        public int ShowItem4 { get; private set; }
        public string Content { get; private set; }
        public string Headline { get; private set; }
        public string ButtonText { get; private set; }
        public bool IconExist { get; private set; }
        public int Num1 { get; private set; }
        public int Num2 { get; private set; }
        public int Num3 { get; private set; }
        public int Num4 { get; private set; }
        public int Type { get; private set; }
        public string Tittle { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(VER);
            packet.Write(StartTime);
            packet.Write(EndTime);
            packet.Write(NewExist);
            packet.Write(ID);
            packet.Write(ButtonExist);
            packet.Write(ShowItem1);
            packet.Write(ShowItem2);
            packet.Write(ShowItem3);
            packet.Write(ShowItem4);
            packet.Write(Content);
            packet.Write(Headline);
            packet.Write(ButtonText);
            packet.Write(IconExist);
            packet.Write(Num1);
            packet.Write(Num2);
            packet.Write(Num3);
            packet.Write(Num4);
            packet.Write(Type);
            packet.Write(Tittle);
        }

        public void Deserialize(DynamicPacket packet)
        {
            VER = packet.ReadInt32();
            StartTime = packet.ReadString();
            EndTime = packet.ReadString();
            NewExist = packet.ReadBoolean();
            ID = packet.ReadInt32();
            ButtonExist = packet.ReadBoolean();
            ShowItem1 = packet.ReadInt32();
            ShowItem2 = packet.ReadInt32();
            ShowItem3 = packet.ReadInt32();
            ShowItem4 = packet.ReadInt32();
            Content = packet.ReadString();
            Headline = packet.ReadString();
            ButtonText = packet.ReadString();
            IconExist = packet.ReadBoolean();
            Num1 = packet.ReadInt32();
            Num2 = packet.ReadInt32();
            Num3 = packet.ReadInt32();
            Num4 = packet.ReadInt32();
            Type = packet.ReadInt32();
            Tittle = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Content = reader.GetString(Content);
            ButtonText = reader.GetString(ButtonText);
        }
    }

    public class DataInformationcenterManager
    {
        private static readonly DataInformationcenterManager s_Instance = new DataInformationcenterManager();
        public static DataInformationcenterManager Instance { get { return s_Instance; } }

        private List<DataInformationcenter> m_DataList = new List<DataInformationcenter>();
        public List<DataInformationcenter> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataInformationcenter data = new DataInformationcenter();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataInformationcenter data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataInformationcenter GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }
    }
}
