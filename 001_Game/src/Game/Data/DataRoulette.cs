using System.Collections.Generic;

namespace Game
{
    public class DataRoulette : IDynamicData
    {
        public string Name { get; private set; }
        public string Tip { get; private set; }
        public string IconFile { get; private set; }
        public int NeedTimes { get; private set; }
        public int Type { get; private set; }
        public int Index { get; private set; }
        public int MinLv { get; private set; }
        public int MaxLv { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Name);
            packet.Write(Tip);
            packet.Write(IconFile);
            packet.Write(NeedTimes);
            packet.Write(Type);
            packet.Write(Index);
            packet.Write(MinLv);
            packet.Write(MaxLv);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Name = packet.ReadString();
            Tip = packet.ReadString();
            IconFile = packet.ReadString();
            NeedTimes = packet.ReadInt32();
            Type = packet.ReadInt32();
            Index = packet.ReadInt32();
            MinLv = packet.ReadInt32();
            MaxLv = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Name = reader.GetString(Name);
            Tip = reader.GetString(Tip);
        }
    }

    public class DataRouletteManager
    {
        private static readonly DataRouletteManager s_Instance = new DataRouletteManager();
        public static DataRouletteManager Instance { get { return s_Instance; } }

        private List<DataRoulette> m_DataList = new List<DataRoulette>();
        public List<DataRoulette> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataRoulette data = new DataRoulette();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataRoulette data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataRoulette GetDataByType(int key)
        {
            return m_DataList.Find(data => data.Type == key);
        }
    }
}
