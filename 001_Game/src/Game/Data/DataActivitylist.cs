using System.Collections.Generic;

namespace Game
{
    public class DataActivitylist : IDynamicData
    {
        public int Category { get; private set; }
        public int ID { get; private set; }
        public string Name { get; private set; }
        public string IntroText { get; private set; }
        public int CanTeam { get; private set; }
        public int EctypeID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Category);
            packet.Write(ID);
            packet.Write(Name);
            packet.Write(IntroText);
            packet.Write(CanTeam);
            packet.Write(EctypeID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Category = packet.ReadInt32();
            ID = packet.ReadInt32();
            Name = packet.ReadString();
            IntroText = packet.ReadString();
            CanTeam = packet.ReadInt32();
            EctypeID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Name = reader.GetString(Name);
            IntroText = reader.GetString(IntroText);
        }
    }

    public class DataActivitylistManager
    {
        private static readonly DataActivitylistManager s_Instance = new DataActivitylistManager();
        public static DataActivitylistManager Instance { get { return s_Instance; } }

        private List<DataActivitylist> m_DataList = new List<DataActivitylist>();
        public List<DataActivitylist> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataActivitylist data = new DataActivitylist();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataActivitylist data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
