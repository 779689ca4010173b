using System;

namespace Game.Tools
{
    // Text accessors of the skill-table columns that DlgSkillTune edits (see SkillMemData).
    class SkillTypeGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.SkillType.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.SkillType = Convert.ToInt32(value);
        }
    }
    class CannotMoveTimeGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.CanNotMoveTime.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.CanNotMoveTime = Convert.ToInt32(value);
        }
    }
    class CanNotActionTimeGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.CanNotActionTime.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.CanNotActionTime = Convert.ToInt32(value);
        }
    }
    class CurveTypeGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.CurveType.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.CurveType = Convert.ToInt32(value);
        }
    }
    class RangeMinGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.RangeMin.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.RangeMin = (float)(Convert.ToDouble(value));
        }
    }
    class RangeMaxGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.RangeMax.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.RangeMax = (float)(Convert.ToDouble(value));
        }
    }
    class BulletSpeedGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.BulletSpeed.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.BulletSpeed = (float)(Convert.ToDouble(value));
        }
    }
    class CDTImeGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.CDTime.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.CDTime = Convert.ToInt32(value);
        }
    }
    class NextSkillIdGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.NextSkillID.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.NextSkillID = Convert.ToInt32(value);
        }
    }
    class SkillPriorityGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.SkillPriority.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.SkillPriority = Convert.ToInt32(value);
        }
    }
    class MoveDistanceGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.MoveDistance.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.MoveDistance = (float)(Convert.ToDouble(value));
        }
    }
    class MoveDistanceBiasGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.MoveDistanceBias.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.MoveDistanceBias = Convert.ToInt32(value);
        }
    }
    class MoveTimeGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.MoveTime.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.MoveTime = Convert.ToInt32(value);
        }
    }
    class MoveTimeBiasGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.MoveTimeBias.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.MoveTimeBias = Convert.ToInt32(value);
        }
    }
    class MoveDelayTimeGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.MoveDelayTime.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.MoveDelayTime = Convert.ToInt32(value);
        }
    }
    class MoveDelayTimeBiasGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.MoveDelayTimeBias.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.MoveDelayTimeBias = Convert.ToInt32(value);
        }
    }
    class ActionGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.Action;
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.Action = value;
        }
    }
    class TargetActionGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.TargetAction;
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.TargetAction = value;
        }
    }
    class TargetActionRateMGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.TargetActionRateM.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.TargetActionRateM = Convert.ToInt32(value);
        }
    }
    class TargetActionRatePGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.TargetActionRateP.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.TargetActionRateP = Convert.ToInt32(value);
        }
    }
    class TargetActionFreeTimeGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.TargetActionFreezeTime.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.TargetActionFreezeTime = Convert.ToInt32(value);
        }
    }
    class TargetCurveRateMGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.TargetCurveRateM.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.TargetCurveRateM = Convert.ToInt32(value);
        }
    }
    class TargetCurveRatePGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.TargetCurveRateP.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.TargetCurveRateP = Convert.ToInt32(value);
        }
    }
    class ActionFreeTimeGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.ActionFreezeTime.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.ActionFreezeTime = Convert.ToInt32(value);
        }
    }
    class AttackEffectGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.AttackEffect.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.AttackEffect = Convert.ToInt32(value);
        }
    }
    class SkillEffectGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.SkillEffect.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.SkillEffect = Convert.ToInt32(value);
        }
    }
    class TargetEffectGetSet : GetSet<DataSkill>
    {
        public override string Get(DataSkill skill_data)
        {
            return skill_data.TargetEffect.ToString();
        }
        public override void SyncMemData(DataSkill skill_data, string value)
        {
            skill_data.TargetEffect = Convert.ToInt32(value);
        }
    }
}
