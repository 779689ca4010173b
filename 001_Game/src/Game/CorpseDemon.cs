namespace Game
{
    // A player's corpse demon (imp) that follows its master; also shown alone as the boss of an imp level-up fight.
    class CorpseDemon : Character
    {
        public uint MasterId { get; set; }
        public int BossCsvId { get; set; }

        public DataImp Data { get; private set; }

        public override void RefreshProperty()
        {
            Data = DataImpManager.Instance.GetDataByUID(CsvId);
            if (Data != null)
                Name = Data.Name;
            DataMonster boss = BossCsvId != 0 ? DataMonsterManager.Instance.GetDataByMonsterID(BossCsvId) : null;
            if (boss != null)
                ModelFile = boss.ModelPath;
            ShowName = true;
            ShowHp = false;
        }

        public override void Reset()
        {
            base.Reset();
            MasterId = 0;
            BossCsvId = 0;
            Data = null;
        }
    }
}
