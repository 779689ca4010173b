using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    // Fight AI of a computer-driven player (mirror of a real player, or an npc player): pick a ready skill, walk into range, cast, repeat.
    abstract class PlayerFightFSM : FSM
    {
        public enum FSMState
        {
            None,
            Prepare,
            BeforeAttack,
            Attacking,
            AfterAttack,
            BeAttacked,
            Dead
        }

        public FSMState m_currentState;
        Player m_player;
        Character m_AttackCharacter;
        RoleSkillData m_RoleSkillData;
        Skill m_curSkill;
        Vector3 m_vDestPos;
        float m_fSkillPlayedTime;

        protected PlayerFightFSM(Player player)
        {
            m_player = player;
        }

        protected abstract Character GetAttackTarget();
        protected abstract RoleSkillData GetAttackSkill();
        protected abstract void UseSkill(RoleSkillData skillData);
        protected abstract void CheckChangeToDevil();

        protected override void Initialize()
        {
            m_currentState = FSMState.Prepare;
            ResetElapsedTime();
        }

        public void SwitchToPrepareState()
        {
            m_currentState = FSMState.Prepare;
        }

        protected override void FSMUpdate()
        {
            if (m_player == null)
            {
                return;
            }
            if (m_player.IsDead())
            {
                m_currentState = FSMState.Dead;
            }
            else if (m_player.m_BeAttackedActionFSM != null && m_player.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
            {
                m_currentState = FSMState.BeAttacked;
            }

            switch (m_currentState)
            {
                case FSMState.Prepare:
                    UpdatePrepareState();
                    break;
                case FSMState.BeforeAttack:
                    UpdateBeforeAttackState();
                    break;
                case FSMState.Attacking:
                    if (Time.time > m_fSkillPlayedTime ||
                        (m_player.m_AttackActionFSM != null && m_player.m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.None))
                    {
                        m_player.WorkMgr.JudgeNeedIdle = true;
                        m_currentState = FSMState.AfterAttack;
                    }
                    break;
                case FSMState.AfterAttack:
                    m_player.WorkMgr.JudgeNeedIdle = true;
                    m_currentState = FSMState.Prepare;
                    break;
                case FSMState.BeAttacked:
                    if (m_player.m_BeAttackedActionFSM == null || m_player.m_BeAttackedActionFSM.m_currentState == BeAttackedActionFSM.FSMState.None)
                    {
                        SwitchToPrepareState();
                    }
                    break;
                case FSMState.Dead:
                    if (!m_player.IsDead())
                    {
                        m_currentState = FSMState.Prepare;
                    }
                    break;
            }
            m_elapsedTime += Time.deltaTime;
        }

        void UpdatePrepareState()
        {
            m_AttackCharacter = GetAttackTarget();
            if (m_AttackCharacter == null || m_AttackCharacter.IsDead())
            {
                return;
            }
            CheckChangeToDevil();
            m_RoleSkillData = GetAttackSkill();
            if (m_RoleSkillData == null || m_RoleSkillData.Base == null)
            {
                return;
            }
            m_curSkill = m_RoleSkillData.Base;
            if (GetTargetAttackPos())
            {
                if (Vector3.Distance(m_player.Pos, m_vDestPos) > 0.1f)
                {
                    m_player.MoveTo(m_vDestPos);
                }
                m_currentState = FSMState.BeforeAttack;
            }
            ResetElapsedTime();
        }

        void UpdateBeforeAttackState()
        {
            if (m_AttackCharacter == null || m_AttackCharacter.IsDead())
            {
                m_currentState = FSMState.AfterAttack;
                return;
            }
            if (!m_player.IsState(WorkType.Move))
            {
                m_fSkillPlayedTime = Time.time + m_player.AnimationMgr.GetAnimationTime(m_curSkill.Data.Action);
                m_player.SetFaceDirection(m_AttackCharacter.Pos.x, m_player.Pos.x);
                UseSkill(m_RoleSkillData);
                m_currentState = FSMState.Attacking;
            }
        }

        // A combo skill goes on with its next skill once the attack action reports its end.
        public void NotifyAfterAttack()
        {
            if (m_currentState != FSMState.Attacking || m_curSkill == null || m_curSkill.Data.NextSkillID == 0)
            {
                return;
            }
            m_curSkill = SkillManager.Instance.GetSkill(m_curSkill.Data.NextSkillID, m_curSkill.Data.Level);
            if (m_curSkill == null || m_player.m_AttackActionFSM == null)
            {
                return;
            }
            m_fSkillPlayedTime = Time.time + m_player.AnimationMgr.GetAnimationTime(m_curSkill.Data.Action);
            m_player.m_AttackActionFSM.SetAttackAction(m_curSkill.Data.Action, m_curSkill.Data.SkillID, m_curSkill.Data.Level);
            m_player.m_AttackActionFSM.Start();
        }

        // In range along x: stay and line up in z; otherwise the nearest spot at min/max range on either side inside the active area.
        bool GetTargetAttackPos()
        {
            Vector3 target = m_AttackCharacter.Pos;
            float rangeMin = m_curSkill.Data.RangeMin;
            float range = Mathf.Max(m_curSkill.Data.RangeMax, rangeMin);
            float dx = Mathf.Abs(m_player.Pos.x - target.x);
            if (dx <= range && dx >= rangeMin && SceneManager.Instance.IsInActiveAreaX(m_player.Pos.x))
            {
                m_vDestPos = new Vector3(m_player.Pos.x, m_player.Pos.y, target.z);
                return true;
            }
            float[] xs = { target.x - rangeMin, target.x - range, target.x + rangeMin, target.x + range };
            float minDistance = float.MaxValue;
            bool found = false;
            foreach (float x in xs)
            {
                if (!SceneManager.Instance.IsInActiveAreaX(x))
                {
                    continue;
                }
                Vector3 pos = new Vector3(x, m_player.Pos.y, target.z);
                float distance = Vector3.Distance(pos, m_player.Pos);
                if (distance < minDistance)
                {
                    found = true;
                    minDistance = distance;
                    m_vDestPos = pos;
                }
            }
            return found;
        }
    }

    // A mirror of another player fights the local player.
    class PlayerMirrorFSM : PlayerFightFSM
    {
        PlayerMirror m_mirror;

        public PlayerMirrorFSM(PlayerMirror mirror) : base(mirror)
        {
            m_mirror = mirror;
        }

        protected override Character GetAttackTarget() { return PlayerRole.Instance; }
        protected override RoleSkillData GetAttackSkill() { return m_mirror.GetAttackSkill(); }
        protected override void UseSkill(RoleSkillData skillData) { m_mirror.UseSkill(skillData); }
        protected override void CheckChangeToDevil() { m_mirror.CheckChangeToDevil(); }
    }

    // An npc player fights the local player, or, as a friend, the nearest living monster.
    class NpcPlayerFSM : PlayerFightFSM
    {
        NpcPlayer m_npc;

        public NpcPlayerFSM(NpcPlayer npc) : base(npc)
        {
            m_npc = npc;
        }

        protected override Character GetAttackTarget()
        {
            if (m_npc.m_bAttackRole)
            {
                return PlayerRole.Instance;
            }
            List<Monster> monsters = new List<Monster>();
            CharacterManager.Instance.GetAllMonster(ref monsters);
            Monster nearest = null;
            foreach (Monster monster in monsters)
            {
                if (!monster.IsDead() && (nearest == null || Vector3.Distance(monster.Pos, m_npc.Pos) < Vector3.Distance(nearest.Pos, m_npc.Pos)))
                {
                    nearest = monster;
                }
            }
            return nearest;
        }

        protected override RoleSkillData GetAttackSkill() { return m_npc.GetAttackSkill(); }
        protected override void UseSkill(RoleSkillData skillData) { m_npc.UseSkill(skillData); }
        protected override void CheckChangeToDevil() { m_npc.CheckChangeToDevil(); }
    }
}
