using System.Collections.Generic;

namespace Game
{
    public class DataDevilbase : IDynamicData
    {
        public int ProID { get; private set; }
        public int BurstEffect { get; private set; }
        public int BackEffect { get; private set; }
        public float SpeedUp { get; private set; }
        public int AttackUp { get; private set; }
        public int DefenseUp { get; private set; }
        public int DestroyUp { get; private set; }
        public int HitUp { get; private set; }
        public int DodgeUp { get; private set; }
        public int CriticalOddsUp { get; private set; }
        public int CriticalOddsSubUp { get; private set; }
        public float AddMagicBySecond { get; private set; }
        public float ModelScaleInUI { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ProID);
            packet.Write(BurstEffect);
            packet.Write(BackEffect);
            packet.Write(SpeedUp);
            packet.Write(AttackUp);
            packet.Write(DefenseUp);
            packet.Write(DestroyUp);
            packet.Write(HitUp);
            packet.Write(DodgeUp);
            packet.Write(CriticalOddsUp);
            packet.Write(CriticalOddsSubUp);
            packet.Write(AddMagicBySecond);
            packet.Write(ModelScaleInUI);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ProID = packet.ReadInt32();
            BurstEffect = packet.ReadInt32();
            BackEffect = packet.ReadInt32();
            SpeedUp = packet.ReadFloat();
            AttackUp = packet.ReadInt32();
            DefenseUp = packet.ReadInt32();
            DestroyUp = packet.ReadInt32();
            HitUp = packet.ReadInt32();
            DodgeUp = packet.ReadInt32();
            CriticalOddsUp = packet.ReadInt32();
            CriticalOddsSubUp = packet.ReadInt32();
            AddMagicBySecond = packet.ReadFloat();
            ModelScaleInUI = packet.ReadFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataDevilbaseManager
    {
        private static readonly DataDevilbaseManager s_Instance = new DataDevilbaseManager();
        public static DataDevilbaseManager Instance { get { return s_Instance; } }

        private List<DataDevilbase> m_DataList = new List<DataDevilbase>();
        public List<DataDevilbase> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataDevilbase data = new DataDevilbase();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataDevilbase data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataDevilbase GetDataByProID(int key)
        {
            return m_DataList.Find(data => data.ProID == key);
        }
    }
}
