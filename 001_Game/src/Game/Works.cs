using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    // Stands in the idle clip while no other work runs.
    class IdleWork : Work
    {
        public override WorkType GetWorkType()
        {
            return WorkType.Idle;
        }

        protected override void OnStart()
        {
            Character.AnimationMgr.PlayAnimation(AnimationManager.AnimationType.Idle, AnimationManager.AnimationPriority.Lowest, WrapMode.Loop, false);
        }

        protected override void OnUpdate()
        {
            if (!Character.AnimationMgr.IsPlaying(Character.AnimationMgr.GetAnimation(AnimationManager.AnimationType.Idle)))
                OnStart();
        }

        protected override void OnEnd()
        {
            Character.AnimationMgr.StopAnimation(AnimationManager.AnimationType.Idle);
        }
    }

    // Walks the character to Target on the ground plane; on arrival casts ToCastSkill at SkillTarget (MoveType.CastSkill).
    class MoveWork : Work
    {
        public Vector3 Target { get; set; }
        public MoveType Type { get; set; }
        public float Speed { get; set; }
        public Character SkillTarget { get; set; }
        public Skill ToCastSkill { get; set; }

        public override WorkType GetWorkType()
        {
            return WorkType.Move;
        }

        protected override void OnStart()
        {
            Character.AnimationMgr.PlayAnimation(AnimationManager.AnimationType.Run, AnimationManager.AnimationPriority.Lowest, WrapMode.Loop, false);
        }

        protected override void OnUpdate()
        {
            if (!Character.CanMove())
                return;
            Vector3 pos = Character.Pos;
            Vector3 delta = new Vector3(Target.x - pos.x, 0f, Target.z - pos.z);
            float step = (Speed > 0f ? Speed : Character.MoveSpeed) * Time.deltaTime;
            Character.SetFaceDirection(Target.x, pos.x);
            if (delta.magnitude > step)
            {
                Character.Pos = pos + delta.normalized * step;
                return;
            }
            Character.Pos = new Vector3(Target.x, pos.y, Target.z);
            Skill skill = ToCastSkill;
            MoveType type = Type;
            End();
            if (type == MoveType.CastSkill && skill != null && Character.m_AttackActionFSM != null && !Character.IsDead())
            {
                if (SkillTarget != null)
                    Character.SetFaceDirection(SkillTarget.Pos.x, Character.Pos.x);
                Character.m_AttackActionFSM.SetAttackAction(skill.Data.Action, skill.Data.SkillID, skill.Data.Level);
                Character.m_AttackActionFSM.Start();
            }
        }

        protected override void OnEnd()
        {
            Type = MoveType.Normal;
            SkillTarget = null;
            ToCastSkill = null;
            Character.AnimationMgr.StopAnimation(AnimationManager.AnimationType.Run);
        }
    }

    // Plays the jump clip once.
    class JumpWork : Work
    {
        private const string JumpAction = "jump";

        public override WorkType GetWorkType()
        {
            return WorkType.Jump;
        }

        protected override void OnStart()
        {
            Character.AnimationMgr.PlayAnimation(JumpAction, AnimationManager.AnimationPriority.High, WrapMode.Once, false);
        }

        protected override void OnUpdate()
        {
            if (!Character.AnimationMgr.IsPlaying(JumpAction))
                End();
        }
    }

    // Plays the clip and the attack/skill effects of the skill being cast; ends with the clip.
    class SkillWork : Work
    {
        public Skill Skill { get; set; }
        public bool OnlyReplay { get; set; }

        public override WorkType GetWorkType()
        {
            return WorkType.NormalSkill;
        }

        protected override void OnStart()
        {
            if (Skill == null)
            {
                End();
                return;
            }
            Character.AnimationMgr.PlayAnimation(Skill.Data.Action, AnimationManager.AnimationPriority.High, WrapMode.Once, false);
            Character.RemoveSkillEffect();
            Character.m_EffectSkill = Skill;
            if (Skill.Data.AttackEffect != 0)
                Character.m_AttackEffectId = EffectManager.Instance.PlayEffect(Skill.Data.AttackEffect, Character.Id, Skill, 1f);
            if (Skill.Data.SkillEffect != 0)
                Character.m_SkillEffectId = EffectManager.Instance.PlayEffect(Skill.Data.SkillEffect, Character.Id, Skill, 1f);
        }

        protected override void OnUpdate()
        {
            if (!Character.AnimationMgr.IsPlaying(Skill.Data.Action))
                End();
        }

        protected override void OnEnd()
        {
            Character.WorkMgr.JudgeNeedIdle = true;
        }
    }

    // One hit waiting to be shown on the character (see BeAttackedEvent).
    class BeAttackedInfo
    {
        public uint AttackId { get; set; }
        public Skill Skill { get; set; }
        public float HitPoint { get; set; }
        public bool BeDelay { get; set; }
    }

    // Shows queued hits: the target effect, and the hurt action when the hit may delay the character.
    class BeAttackedWork : Work
    {
        private readonly List<BeAttackedInfo> m_Infos = new List<BeAttackedInfo>();

        public override WorkType GetWorkType()
        {
            return WorkType.BeAttack;
        }

        public void Add(BeAttackedInfo info)
        {
            m_Infos.Add(info);
            if (Finished)
                Start();
        }

        protected override void OnUpdate()
        {
            foreach (BeAttackedInfo info in m_Infos)
            {
                if (info.Skill == null)
                    continue;
                if (info.Skill.Data.TargetEffect != 0)
                    EffectManager.Instance.PlayEffect(info.Skill.Data.TargetEffect, info.AttackId, Character.Id);
                if (info.BeDelay && !Character.IsDead() && Character.m_BeAttackedActionFSM != null)
                {
                    Character attacker = CharacterManager.Instance.GetCharacter(info.AttackId);
                    Character.m_BeAttackedActionFSM.SetBeAttackedAction(attacker, info.Skill.Data.Action, info.Skill,
                        info.Skill.Data.CanNotActionTime * 0.001f, info.Skill.Data.TargetActionFreezeTime * 0.001f,
                        Character.AnimationMgr.GetAnimationTime(info.Skill.Data.TargetAction));
                    Character.m_BeAttackedActionFSM.Start();
                }
            }
            m_Infos.Clear();
            End();
        }

        protected override void OnEnd()
        {
            m_Infos.Clear();
        }
    }

    // Kind of work WorkManager keeps for replayed hit effects; it has nothing to run of its own.
    class BeAttackEffectReplayWork : Work
    {
        public override WorkType GetWorkType()
        {
            return WorkType.BeAttackEffectReplay;
        }

        protected override void OnStart()
        {
            End();
        }
    }
}
