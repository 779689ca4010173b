using System.Collections.Generic;

namespace Game
{
    public class DataImp : IDynamicData
    {
        public int ID { get; private set; }
        public int ImpEffectID { get; private set; }
        public int UnlockMagicLv { get; private set; }
        public int Exp { get; private set; }
        public int Lv { get; private set; }
        public int UID { get; private set; }
        public int UIScale { get; private set; }
        public string Name { get; private set; }
        public string IntroText { get; private set; }
        public string UnlockText { get; private set; }
        public float MaxHPpercent { get; private set; }
        public float Attackpercent { get; private set; }
        public float Defensepercent { get; private set; }
        public float Destroypercent { get; private set; }
        public float Hitpercent { get; private set; }
        public float Dodgepercent { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ID);
            packet.Write(ImpEffectID);
            packet.Write(UnlockMagicLv);
            packet.Write(Exp);
            packet.Write(Lv);
            packet.Write(UID);
            packet.Write(UIScale);
            packet.Write(Name);
            packet.Write(IntroText);
            packet.Write(UnlockText);
            packet.Write(MaxHPpercent);
            packet.Write(Attackpercent);
            packet.Write(Defensepercent);
            packet.Write(Destroypercent);
            packet.Write(Hitpercent);
            packet.Write(Dodgepercent);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ID = packet.ReadInt32();
            ImpEffectID = packet.ReadInt32();
            UnlockMagicLv = packet.ReadInt32();
            Exp = packet.ReadInt32();
            Lv = packet.ReadInt32();
            UID = packet.ReadInt32();
            UIScale = packet.ReadInt32();
            Name = packet.ReadString();
            IntroText = packet.ReadString();
            UnlockText = packet.ReadString();
            MaxHPpercent = packet.ReadFloat();
            Attackpercent = packet.ReadFloat();
            Defensepercent = packet.ReadFloat();
            Destroypercent = packet.ReadFloat();
            Hitpercent = packet.ReadFloat();
            Dodgepercent = packet.ReadFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
            Name = reader.GetString(Name);
            IntroText = reader.GetString(IntroText);
            UnlockText = reader.GetString(UnlockText);
        }
    }

    public class DataImpManager
    {
        private static readonly DataImpManager s_Instance = new DataImpManager();
        public static DataImpManager Instance { get { return s_Instance; } }

        private List<DataImp> m_DataList = new List<DataImp>();
        public List<DataImp> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataImp data = new DataImp();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataImp data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataImp GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }

        public DataImp GetDataByUID(int key)
        {
            return m_DataList.Find(data => data.UID == key);
        }

        public List<DataImp> GetDataListByID(int key)
        {
            return m_DataList.FindAll(data => data.ID == key);
        }
    }
}
