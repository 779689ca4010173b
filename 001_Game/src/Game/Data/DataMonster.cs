using System.Collections.Generic;

namespace Game
{
    public class DataMonster : IDynamicData
    {
        public int Mass { get; set; }
        public int MonsterHpNum { get; private set; }
        public float BornStayTime { get; private set; }
        public int BornStayTimeBias { get; private set; }
        public float IntervalTime { get; private set; }
        public int IntervalBuffID { get; private set; }
        public string BornAnim { get; private set; }
        public float EyeShot { get; set; }
        public int EyeShotBias { get; set; }
        public int AI { get; private set; }
        public float ResistTime { get; set; }
        public int ResistTimeBias { get; set; }
        public float AddMagicByKilled { get; private set; }
        public string MonsterType { get; private set; }
        public bool ShowWarnning { get; private set; }
        public int ShowDelay { get; private set; }
        public int DisappearTime { get; private set; }
        public int DeathEffect { get; private set; }
        public int MaxHP { get; private set; }
        public int MonsterLv { get; private set; }
        public int BornEffect { get; private set; }
        public int[] TriggeredBuffID { get; private set; }
        public List<int> TriggerHP { get; private set; }
        public List<int> TriggeredSkillID { get; private set; }
        public List<int> TriggeredSkillLv { get; private set; }
        public List<string> TriggeredText { get; private set; }
        public string TargetHead { get; private set; }
        public string MonsterName { get; private set; }
        public int Attack { get; private set; }
        public int Defense { get; private set; }
        public int Destroy { get; private set; }
        public int Hit { get; private set; }
        public int Dodge { get; private set; }
        public int CriticalOdds { get; private set; }
        public int CriticalOddsSub { get; private set; }
        public float HPBarOffset { get; private set; }
        public string ModelPath { get; private set; }
        public float BodyModify { get; set; }
        public int BodyModifyBias { get; set; }
        public float EffectModify { get; set; }
        public int EffectModifyBias { get; set; }
        public int Speed { get; private set; }
        public string SkinColor { get; private set; }
        public bool ShowInfo { get; private set; }
        public string Title { get; private set; }
        public bool HideName { get; private set; }
        public bool IfInitiative { get; private set; }
        public int PlayerMonster { get; private set; }
        public string BornSound { get; private set; }
        public string DeadSound { get; private set; }
        public string AttackSound { get; private set; }
        public string HitSound { get; private set; }
        public int ResistHurt { get; private set; }
        public int ResistBack { get; private set; }
        public float AIActTime { get; private set; }
        public float AIWaitTime { get; private set; }
        public int MonsterID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Mass);
            packet.Write(MonsterHpNum);
            packet.Write(BornStayTime);
            packet.Write(BornStayTimeBias);
            packet.Write(IntervalTime);
            packet.Write(IntervalBuffID);
            packet.Write(BornAnim);
            packet.Write(EyeShot);
            packet.Write(EyeShotBias);
            packet.Write(AI);
            packet.Write(ResistTime);
            packet.Write(ResistTimeBias);
            packet.Write(AddMagicByKilled);
            packet.Write(MonsterType);
            packet.Write(ShowWarnning);
            packet.Write(ShowDelay);
            packet.Write(DisappearTime);
            packet.Write(DeathEffect);
            packet.Write(MaxHP);
            packet.Write(MonsterLv);
            packet.Write(BornEffect);
            packet.Write(TriggeredBuffID);
            packet.Write(TriggerHP);
            packet.Write(TriggeredSkillID);
            packet.Write(TriggeredSkillLv);
            packet.Write(TriggeredText);
            packet.Write(TargetHead);
            packet.Write(MonsterName);
            packet.Write(Attack);
            packet.Write(Defense);
            packet.Write(Destroy);
            packet.Write(Hit);
            packet.Write(Dodge);
            packet.Write(CriticalOdds);
            packet.Write(CriticalOddsSub);
            packet.Write(HPBarOffset);
            packet.Write(ModelPath);
            packet.Write(BodyModify);
            packet.Write(BodyModifyBias);
            packet.Write(EffectModify);
            packet.Write(EffectModifyBias);
            packet.Write(Speed);
            packet.Write(SkinColor);
            packet.Write(ShowInfo);
            packet.Write(Title);
            packet.Write(HideName);
            packet.Write(IfInitiative);
            packet.Write(PlayerMonster);
            packet.Write(BornSound);
            packet.Write(DeadSound);
            packet.Write(AttackSound);
            packet.Write(HitSound);
            packet.Write(ResistHurt);
            packet.Write(ResistBack);
            packet.Write(AIActTime);
            packet.Write(AIWaitTime);
            packet.Write(MonsterID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Mass = packet.ReadInt32();
            MonsterHpNum = packet.ReadInt32();
            BornStayTime = packet.ReadFloat();
            BornStayTimeBias = packet.ReadInt32();
            IntervalTime = packet.ReadFloat();
            IntervalBuffID = packet.ReadInt32();
            BornAnim = packet.ReadString();
            EyeShot = packet.ReadFloat();
            EyeShotBias = packet.ReadInt32();
            AI = packet.ReadInt32();
            ResistTime = packet.ReadFloat();
            ResistTimeBias = packet.ReadInt32();
            AddMagicByKilled = packet.ReadFloat();
            MonsterType = packet.ReadString();
            ShowWarnning = packet.ReadBoolean();
            ShowDelay = packet.ReadInt32();
            DisappearTime = packet.ReadInt32();
            DeathEffect = packet.ReadInt32();
            MaxHP = packet.ReadInt32();
            MonsterLv = packet.ReadInt32();
            BornEffect = packet.ReadInt32();
            TriggeredBuffID = packet.ReadInts();
            TriggerHP = packet.ReadListInt32();
            TriggeredSkillID = packet.ReadListInt32();
            TriggeredSkillLv = packet.ReadListInt32();
            { List<string> v; packet.Read(out v); TriggeredText = v; }
            TargetHead = packet.ReadString();
            MonsterName = packet.ReadString();
            Attack = packet.ReadInt32();
            Defense = packet.ReadInt32();
            Destroy = packet.ReadInt32();
            Hit = packet.ReadInt32();
            Dodge = packet.ReadInt32();
            CriticalOdds = packet.ReadInt32();
            CriticalOddsSub = packet.ReadInt32();
            HPBarOffset = packet.ReadFloat();
            ModelPath = packet.ReadString();
            BodyModify = packet.ReadFloat();
            BodyModifyBias = packet.ReadInt32();
            EffectModify = packet.ReadFloat();
            EffectModifyBias = packet.ReadInt32();
            Speed = packet.ReadInt32();
            SkinColor = packet.ReadString();
            ShowInfo = packet.ReadBoolean();
            Title = packet.ReadString();
            HideName = packet.ReadBoolean();
            IfInitiative = packet.ReadBoolean();
            PlayerMonster = packet.ReadInt32();
            BornSound = packet.ReadString();
            DeadSound = packet.ReadString();
            AttackSound = packet.ReadString();
            HitSound = packet.ReadString();
            ResistHurt = packet.ReadInt32();
            ResistBack = packet.ReadInt32();
            AIActTime = packet.ReadFloat();
            AIWaitTime = packet.ReadFloat();
            MonsterID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            MonsterName = reader.GetString(MonsterName);
            Title = reader.GetString(Title);
        }
    }

    public class DataMonsterManager
    {
        private static readonly DataMonsterManager s_Instance = new DataMonsterManager();
        public static DataMonsterManager Instance { get { return s_Instance; } }

        private List<DataMonster> m_DataList = new List<DataMonster>();
        public List<DataMonster> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataMonster data = new DataMonster();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataMonster data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataMonster GetDataByMonsterID(int key)
        {
            return m_DataList.Find(data => data.MonsterID == key);
        }
    }
}
