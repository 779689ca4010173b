/*
 * Runs a player-side monster through a repeating attack cycle, one step per frame: pick a boss to
 * attack, choose a skill, move to a point within that skill's x-range, play the skill, then loop
 * back. FSMUpdate dispatches on m_currentState, and each per-state method advances that state.
 * Death overrides any state, and Dead waits for revival before returning to Prepare. The target,
 * skill data, destination and skill end time are kept in fields shared between states, so Prepare
 * must fill them before BeforeAttack and Attacking read them. NotifyAfterAttack lets the attack
 * action chain a follow-up skill while still Attacking.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dota中武将FSM(GlobalWarfare只有一个常规形态)
/// </summary>
namespace Game
{
    class PlayerMonsterFSM : FSM
    {
        public enum FSMState
        {
            None,
            Prepare,         //准备
            BeforeAttack,    //移动到指定位置(释放技能)
            Attacking,       //攻击中
            AfterAttack,     //攻击后
            BeAttacked,      //被攻击
            Dead             //死亡
        }

        /// <summary>
        /// Public, so outside code can set it directly. None has no case in FSMUpdate, so the
        /// machine does nothing until the state is changed.
        /// </summary>
        public FSMState m_currentState;
        PlayerMonster m_playerMonster;      //主角
        Vector3 m_vDestPos;

        Skill m_curSkill;
        RoleSkillData m_RoleSkillData;
        /// <summary>
        /// Absolute Time.time at which the current skill's animation ends; Attacking compares
        /// Time.time against it.
        /// </summary>
        float m_fSkillPlayedTime = 0f;
        Character m_AttackCharacter = null;

        public PlayerMonsterFSM(PlayerMonster playerMonster)
        {
            m_playerMonster = playerMonster;
        }

        protected override void FSMUpdate()
        {
            if (m_playerMonster == null)
            {
                return;
            }

            // Checked before the switch, so a death in any state takes effect in the same frame.
            if (m_playerMonster.IsDead())
            {
                m_currentState = FSMState.Dead;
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
                    UpdateAttackingState();
                    break;
                case FSMState.AfterAttack:
                    UpdateAfterAttackState();
                    break;
                case FSMState.BeAttacked:
                    UpdateBeAttackedState();
                    break;
                case FSMState.Dead:
                    UpdateDeadState();
                    break;
            }

            m_elapsedTime += Time.deltaTime;
        }

        protected override void Initialize()
        {
            m_currentState = FSMState.Prepare;
            ResetElapsedTime();
        }

        public void Reset()
        {
            // Leaves the FSM idle until SwitchToPrepareState or Initialize runs, since None is
            // never handled.
            m_currentState = FSMState.None;
            m_curSkill = null;
        }

        /// <summary>
        /// Returns the first boss in list order that is not in its born state, or null when there
        /// is none, which keeps Prepare waiting.
        /// </summary>
        public Character GetAttackTarget()
        {
            //优先攻击BOSS
            List<Monster> listMonster = new List<Monster>();
            CharacterManager.Instance.GetAllMonster(ref listMonster);
            foreach (Monster monster in listMonster)
            {
                if (monster.IsBoss && !monster.IsBornState())
                {
                    return monster;
                }
            }

            return null;
        }

        public void SwitchToPrepareState()
        {
            m_currentState = FSMState.Prepare;
        }

        void UpdatePrepareState()
        {
            // The target is chosen again on every Prepare frame; with no target, a dead target or
            // no skill, the state stays Prepare and is retried next frame.
            m_AttackCharacter = GetAttackTarget();
            if (m_AttackCharacter == null)
            {
                return;
            }

            if (m_AttackCharacter.IsDead())
            {
                return;
            }

            //变身
            m_playerMonster.CheckChangeToDevil();

            //自动随机选择技能[依赖怪物战斗]
            m_RoleSkillData = m_playerMonster.GetAttackSkill();
            if (m_RoleSkillData == null)
            {
                return;
            }
            // m_curSkill must be set here because GetTargetAttackPos reads its range.
            m_curSkill = m_RoleSkillData.Base;

            //判断对方是否在攻击范围内
            if (GetTargetAttackPos())
            {
                // Moves only when more than 0.1 units away; BeforeAttack then waits until the Move
                // work ends.
                if (Vector3.Distance(m_playerMonster.Pos, m_vDestPos) > 0.1f)
                {
                    m_playerMonster.MoveTo(m_vDestPos);
                }

                // If no reachable attack position exists, the state stays Prepare.
                m_currentState = FSMState.BeforeAttack;
            }

            ResetElapsedTime();
        }

        void UpdateBeforeAttackState()
        {
            // If the target dies during the approach, the flow goes to AfterAttack, which returns
            // to Prepare.
            if (m_AttackCharacter.IsDead()) 
            {
                m_currentState = FSMState.AfterAttack;
                return;
            }

            // The skill starts only once the monster is no longer in Move work.
            if (!m_playerMonster.IsState(WorkType.Move))
            {
                //播放攻击动作时间
                m_fSkillPlayedTime = Time.time + m_playerMonster.AnimationMgr.GetAnimationTime(m_curSkill.Data.Action);
                //主角朝向目标
                m_playerMonster.SetFaceDirection(m_AttackCharacter.Pos.x, m_playerMonster.Pos.x);
                //使用技能
                m_playerMonster.UseSkill(m_RoleSkillData);

                m_currentState = FSMState.Attacking;
            }
        }

        /// <summary>
        /// Leaves when the animation time has passed or the attack action FSM is back in None,
        /// whichever happens first.
        /// </summary>
        void UpdateAttackingState()
        {
            //技能时间过了更换状态
            if (Time.time > m_fSkillPlayedTime || 
                (m_playerMonster.m_AttackActionFSM != null && m_playerMonster.m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.None))
            {
                m_playerMonster.WorkMgr.JudgeNeedIdle = true;
                m_currentState = FSMState.AfterAttack;
            }
        }

        void UpdateAfterAttackState()
        {
            m_playerMonster.WorkMgr.JudgeNeedIdle = true;
            m_currentState = FSMState.Prepare;        //继续巡逻
        }

        void UpdateBeAttackedState()
        {
            // Waits until the hit-reaction action has finished; no method in this class enters
            // BeAttacked, so it is reached only by assigning m_currentState.
            if (m_playerMonster.m_BeAttackedActionFSM != null &&
               m_playerMonster.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
            {
                return;
            }

            SwitchToPrepareState();
        }

        void UpdateDeadState()
        {
            if (!m_playerMonster.IsDead())
            {
                m_currentState = FSMState.Prepare;
            }
        }

        //攻击动作通知攻击后
        public void NotifyAfterAttack()
        {
            // Chains only while Attacking and when NextSkillID is nonzero; the follow-up keeps the
            // current skill's level.
            if (m_currentState == FSMState.Attacking && 
                m_curSkill != null && m_curSkill.Data.NextSkillID != 0)
            {
                PlaySkill(m_curSkill.Data.NextSkillID, m_curSkill.Data.Level);
            }
        }

        /// <summary>
        /// Replaces m_curSkill and moves the end time forward so Attacking waits for the chained
        /// animation; m_RoleSkillData is left as it was.
        /// </summary>
        void PlaySkill(int id, int level)
        {
            //技能时间
            m_curSkill = SkillManager.Instance.GetSkill(id, level);
            // A null lookup leaves m_curSkill null, so NotifyAfterAttack chains no further.
            if (m_curSkill == null)
            {
                return;
            }
            m_fSkillPlayedTime = Time.time + m_playerMonster.AnimationMgr.GetAnimationTime(m_curSkill.Data.Action);

            if (m_curSkill != null && m_playerMonster.m_AttackActionFSM != null)
            {
                m_playerMonster.m_AttackActionFSM.SetAttackAction(m_curSkill.Data.Action, m_curSkill.Data.SkillID, m_curSkill.Data.Level);
                m_playerMonster.m_AttackActionFSM.Start();
            }
        }

        //获取攻击位置
        bool GetTargetAttackPos()
        {
            Character Target = m_AttackCharacter;
            float fAttackRangeMin = m_curSkill.Data.RangeMin;
            float fAttackRange = m_curSkill.Data.RangeMax;
            // A max below the min is raised to it; for example min 2 and max 1 give the band 2 to
            // 2.
            if (fAttackRange < fAttackRangeMin)
            {
                fAttackRange = fAttackRangeMin;
            }

            //在攻击范围内且在可攻击范围
            if (Mathf.Abs(m_playerMonster.Pos.x - Target.Pos.x) <= fAttackRange &&
                Mathf.Abs(m_playerMonster.Pos.x - Target.Pos.x) >= fAttackRangeMin &&
                SceneManager.Instance.IsInActiveAreaX(m_playerMonster.Pos.x))
            {
                // Stays in place and takes only the target's z.
                m_vDestPos = new Vector3(m_playerMonster.Pos.x, m_playerMonster.Pos.y, Target.Pos.z);
                return true;
            }

            //计算四个方向的位置
            float[] arrDestPos =
            {
                Target.Pos.x - fAttackRangeMin,
                Target.Pos.x - fAttackRange,
                Target.Pos.x + fAttackRangeMin,
                Target.Pos.x + fAttackRange,
            };

            float MinDistance = float.MaxValue; //与最近方向位置的距离
            bool bFind = false;
            // Candidates are the inner and outer band edges on both sides, e.g. target x=10, min
            // 2, max 5 gives 8, 5, 12, 15; the one nearest the monster inside the active area
            // wins, and an earlier candidate wins a tie.
            for (int i = 0; i < arrDestPos.Length; i++)
            {
                if (SceneManager.Instance.IsInActiveAreaX(arrDestPos[i]))
                {
                    Vector3 DestPos = new Vector3(arrDestPos[i], m_playerMonster.Pos.y, Target.Pos.z);
                    float TmpDestance = Vector3.Distance(DestPos, m_playerMonster.Pos);
                    if (TmpDestance < MinDistance)
                    {
                        bFind = true;
                        MinDistance = TmpDestance;
                        m_vDestPos = DestPos;
                    }
                }
            }

            // False when all four candidates lie outside the active area.
            return bFind;
        }
    }
}
