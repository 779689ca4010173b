using System;

namespace Game.Tools
{
    // Text accessors of the monster-table columns that DlgMonster edits (see MonsterMemData).
    class EffectModifySetGet : GetSet<DataMonster>
    {
        public override string Get(DataMonster monster_data)
        {
            return monster_data.EffectModify.ToString();
        }
        public override void SyncMemData(DataMonster monster_data, string value)
        {
            monster_data.EffectModify = (float)(Convert.ToDouble(value));
        }
    }
    class EffectModifyBiasSetGet : GetSet<DataMonster>
    {
        public override string Get(DataMonster monster_data)
        {
            return monster_data.EffectModifyBias.ToString();
        }
        public override void SyncMemData(DataMonster monster_data, string value)
        {
            monster_data.EffectModifyBias = Convert.ToInt32(value);
        }
    }
    class EyeShotGetSet : GetSet<DataMonster>
    {
        public override string Get(DataMonster monster_data)
        {
            return monster_data.EyeShot.ToString();
        }
        public override void SyncMemData(DataMonster monster_data, string value)
        {
            monster_data.EyeShot = (float)(Convert.ToDouble(value));
        }
    }
    class EyeShotBiasGetSet : GetSet<DataMonster>
    {
        public override string Get(DataMonster monster_data)
        {
            return monster_data.EyeShotBias.ToString();
        }
        public override void SyncMemData(DataMonster monster_data, string value)
        {
            monster_data.EyeShotBias = Convert.ToInt32(value);
        }
    }
    class ResistTimeGetSet : GetSet<DataMonster>
    {
        public override string Get(DataMonster monster_data)
        {
            return monster_data.ResistTime.ToString();
        }
        public override void SyncMemData(DataMonster monster_data, string value)
        {
            monster_data.ResistTime = (float)(Convert.ToDouble(value));
        }
    }
    class ResistTimeBiasGetSet : GetSet<DataMonster>
    {
        public override string Get(DataMonster monster_data)
        {
            return monster_data.ResistTimeBias.ToString();
        }
        public override void SyncMemData(DataMonster monster_data, string value)
        {
            monster_data.ResistTimeBias = Convert.ToInt32(value);
        }
    }
    class MassGetSet : GetSet<DataMonster>
    {
        public override string Get(DataMonster monster_data)
        {
            return monster_data.Mass.ToString();
        }
        public override void SyncMemData(DataMonster monster_data, string value)
        {
            monster_data.Mass = Convert.ToInt32(value);
        }
    }
}
