using System.Collections.Generic;

namespace Game
{
    public class DataSignin7day : IDynamicData
    {
        public int NeedLv { get; private set; }
        public string Title { get; private set; }
        public int SignDays { get; private set; }
        public int ShowItemID1 { get; private set; }
        public int Num1 { get; private set; }
        public int ShowItemID2 { get; private set; }
        public int Num2 { get; private set; }
        public int ShowItemID3 { get; private set; }
        public int Num3 { get; private set; }
        public int ShowItemID4 { get; private set; }
        public int Num4 { get; private set; }
        public int ShowItemID5 { get; private set; }
        public int Num5 { get; private set; }
        public string Text_Reach1 { get; private set; }
        public string Text_Reach2 { get; private set; }
        public string Text_NotReach1 { get; private set; }
        public string Text_NotReach2 { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(NeedLv);
            packet.Write(Title);
            packet.Write(SignDays);
            packet.Write(ShowItemID1);
            packet.Write(Num1);
            packet.Write(ShowItemID2);
            packet.Write(Num2);
            packet.Write(ShowItemID3);
            packet.Write(Num3);
            packet.Write(ShowItemID4);
            packet.Write(Num4);
            packet.Write(ShowItemID5);
            packet.Write(Num5);
            packet.Write(Text_Reach1);
            packet.Write(Text_Reach2);
            packet.Write(Text_NotReach1);
            packet.Write(Text_NotReach2);
        }

        public void Deserialize(DynamicPacket packet)
        {
            NeedLv = packet.ReadInt32();
            Title = packet.ReadString();
            SignDays = packet.ReadInt32();
            ShowItemID1 = packet.ReadInt32();
            Num1 = packet.ReadInt32();
            ShowItemID2 = packet.ReadInt32();
            Num2 = packet.ReadInt32();
            ShowItemID3 = packet.ReadInt32();
            Num3 = packet.ReadInt32();
            ShowItemID4 = packet.ReadInt32();
            Num4 = packet.ReadInt32();
            ShowItemID5 = packet.ReadInt32();
            Num5 = packet.ReadInt32();
            Text_Reach1 = packet.ReadString();
            Text_Reach2 = packet.ReadString();
            Text_NotReach1 = packet.ReadString();
            Text_NotReach2 = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Title = reader.GetString(Title);
            Text_Reach1 = reader.GetString(Text_Reach1);
            Text_Reach2 = reader.GetString(Text_Reach2);
            Text_NotReach1 = reader.GetString(Text_NotReach1);
            Text_NotReach2 = reader.GetString(Text_NotReach2);
        }
    }

    public class DataSignin7dayManager
    {
        private static readonly DataSignin7dayManager s_Instance = new DataSignin7dayManager();
        public static DataSignin7dayManager Instance { get { return s_Instance; } }

        private List<DataSignin7day> m_DataList = new List<DataSignin7day>();
        public List<DataSignin7day> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataSignin7day data = new DataSignin7day();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataSignin7day data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataSignin7day GetDataBySignDays(int key)
        {
            return m_DataList.Find(data => data.SignDays == key);
        }
    }
}
