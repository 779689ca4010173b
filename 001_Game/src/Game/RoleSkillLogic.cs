/*
 * Drives the player character's attack skills: it decides when a requested skill may start, chains
 * follow-up skills, repeats a selected skill automatically and counts hit combos. CastSkill and
 * SetCastSkill start skills through PlaySkill, which hands the action to the player's attack state
 * machine. Update, called repeatedly, watches that machine's state to auto-cast the current skill,
 * to play the next chained skill once the machine reaches its after-attack state, and to end a hit
 * combo when no hit lands within the configured gap. The single shared instance keeps chain ids,
 * level, combo count and flags between calls, and the reset methods clear them.
 */
using System;
using System.Collections.Generic;
using DataContract;
using Game.Logic;
using UnityEngine;

using Game.UI;

namespace Game
{
    /// <summary>
    /// 人物技能类 
    /// </summary>
    class RoleSkillLogic
    {
        /// <summary>
        /// Private so the only object is the static one created at field initialisation and exposed
        /// by Instance.
        /// </summary>
        private RoleSkillLogic() { }

        public static RoleSkillLogic Instance
        {
            get
            {
                return m_Instance;
            }
        }



        /// <summary>
        /// 等级需求
        /// </summary>
        SkillLevelInfo m_SkillLevelInfo = new SkillLevelInfo();

        //负责处理连续技能的情况，缓存第一个技能。
        int m_iFirstSkillId = 0;

        //上一个技能
        int m_iLastSkillId = 0;

        /// <summary>
        /// The level lives inside m_SkillLevelInfo, so replacing that object in the reset methods
        /// also drops the stored level.
        /// </summary>
        private int m_iSkillLevel
        {
            get
            {
                return m_SkillLevelInfo.m_iSkillLevel;
            }
            set
            {
                m_SkillLevelInfo.m_iSkillLevel = value;
            }
        }

        //当前技能
        int m_iCurrentSkill = 0;

        /// <summary>
        /// Does nothing without an attack state machine. Otherwise an idle machine starts the skill
        /// at once, and pressing the first skill of the running chain again during
        /// BeforeAttackAction or Attacking only marks it so Update continues the chain. Other
        /// states and other ids are ignored.
        /// </summary>
        public void CastSkill(int id, int level)
        {
            if (null == PlayerRole.Instance.m_AttackActionFSM)
            {
                return;
            }

            // Example: mid normal attack, the player presses a ready non-normal skill, so the
            // normal attack is interrupted and the new skill starts immediately; otherwise control
            // falls through to the switch.
            if (PlayerRole.Instance.m_AttackActionFSM.m_currentState != AttackActionFSM.FSMState.None)
            {
                //边打边跑?直接放打到一半的技能
                if (PlayerRole.Instance.m_AttackActionFSM.m_currentSkill != null &&
                    PlayerRole.Instance.m_AttackActionFSM.m_currentSkill.Data.IsNormal)
                {
                    RoleSkillData skillData = RoleSkill.Instance.GetRoleSkill(id);
                    if (skillData != null && skillData.IsReady() && !skillData.Base.Data.IsNormal)
                    {
                        PlayerRole.Instance.m_AttackActionFSM.Interrupt();

                        SetCastSkill(id, level);

                        return;
                    }
                }
            }


            switch(PlayerRole.Instance.m_AttackActionFSM.m_currentState)
            {
                case AttackActionFSM.FSMState.None:
                {
                    SetCastSkill(id, level);
                }
                    break;

                case AttackActionFSM.FSMState.BeforeAttackAction:
                {
                    if (id == m_iFirstSkillId)
                    {
                        m_bPlayNext = true;
                    }
                }
                    break;

                case AttackActionFSM.FSMState.Attacking:
                {
                    if (id == m_iFirstSkillId)
                    {
                        m_bPlayNext = true;
                    }
                }
                    break;
            }
        }

        //有可能进入战法界面前点了一次攻击，进入战法界面后，放开了手指的那一下也算是一次攻击！
        public void SetCastSkill(int id, int level)
        {
            // Blocked while cooldown remains; an id that RoleSkill does not know gives null and is
            // not blocked. On success the id becomes both first and last of a new chain and any
            // pending continue request is dropped.
            RoleSkillData skillData = RoleSkill.Instance.GetRoleSkill(id);
            if (skillData != null && skillData.LeftCD != 0f)
            {
                return;
            }

            m_iLastSkillId = id;
            m_iFirstSkillId = id;
            m_iSkillLevel = level;
            m_bPlayNext = false;
            PlaySkill(id, level);
        }

        public void Reset()
        {
            // The full reset also clears MonsterList and the combo timers, which the map-change
            // and death resets leave alone.
            m_SkillLevelInfo = new SkillLevelInfo();
            MonsterList.Clear();

            m_iFirstSkillId = 0;
            m_iLastSkillId = 0;

            m_iSkillLevel = 0;
            m_iCurrentSkill = 0;
            m_iComboCount = 0;
            m_LastAttackSuccessTime = 0;
            m_LastShowComboTime = 0;
            m_bPlayNext = false;
            NeedCheckJoyStick = false;
        }

        public void ResetForChangeMap()
        {
            m_SkillLevelInfo = new SkillLevelInfo();

            m_iFirstSkillId = 0;
            m_iLastSkillId = 0;

            m_iSkillLevel = 0;
            m_iCurrentSkill = 0;
            m_bPlayNext = false;
            NeedCheckJoyStick = false;

            // A map change ends the hit combo count but keeps its timers; the death reset below
            // keeps the count as well.
            m_iComboCount = 0;
        }

        public void ResetForRoleDead()
        {
            m_SkillLevelInfo = new SkillLevelInfo();

            m_iFirstSkillId = 0;
            m_iLastSkillId = 0;

            m_iSkillLevel = 0;
            m_iCurrentSkill = 0;
            m_bPlayNext = false;
            NeedCheckJoyStick = false;
        }

        private static readonly RoleSkillLogic m_Instance = new RoleSkillLogic();

        public void Update()
        {
            //自动释放当前技能
            if (0 != m_iCurrentSkill && CanAutoAttack(m_iCurrentSkill) &&
                (PlayerRole.Instance.m_AttackActionFSM != null) &&
                (PlayerRole.Instance.m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.None))
            {
                CastSkill(m_iCurrentSkill, m_iSkillLevel);
            }

            //连续技
            if (0 != m_iLastSkillId)
            {
                // The chain advances when the player asked for it, when the auto-cast skill is the
                // chain's first skill, or while either fight assistant is running.
                if (m_bPlayNext || m_iCurrentSkill == m_iFirstSkillId || FightAssistant.Instance.m_bStart || EctypeFightAssistant.Instance.m_bStart)
                {
                    if ((PlayerRole.Instance.m_AttackActionFSM != null) && 
                        (PlayerRole.Instance.m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.AfterAttackAction))
                    {
                        // NextSkillID 0 ends the chain. Example: if skill 101 names 102 as next,
                        // 101's animation is stopped, 102 becomes the last id and is played; at
                        // the next after-attack state 102's own next id is checked.
                        Skill skill = SkillManager.Instance.GetSkill(m_iLastSkillId, m_iSkillLevel);
                        if (skill != null && skill.Data.NextSkillID != 0)
                        {
                            // A pending joystick check turns the character toward a point one unit
                            // right or left of its x position before the next hit, and is
                            // consumed.
                            if (NeedCheckJoyStick)
                            {
                                if (JoyStickRight)
                                {
                                    PlayerRole.Instance.SetFaceDirection(PlayerRole.Instance.Pos.x + 1, PlayerRole.Instance.Pos.x);
                                }
                                else
                                {
                                    PlayerRole.Instance.SetFaceDirection(PlayerRole.Instance.Pos.x - 1, PlayerRole.Instance.Pos.x);
                                }

                                NeedCheckJoyStick = false;
                            }

                            PlayerRole.Instance.AnimationMgr.StopAnimation(skill.Data.Action);
                            m_iLastSkillId = skill.Data.NextSkillID;

                            PlaySkill(m_iLastSkillId, m_iSkillLevel);
                        }
                        // Cleared on every after-attack state, even when no next skill exists, so
                        // a further press is needed to continue.
                        m_bPlayNext = false;
                    }
                }
            }

            //检查连击段
            if (Time.time - m_LastAttackSuccessTime > GameConfig.Instance.ComboSeg && m_iComboCount > 0)
            {
                if (m_iComboCount >= 3)
                {
                    FestivalActivity.Instance.NotifyComboStopped();
                }

                m_iComboCount = 0;
                EndlessTower.Instance.NotifyComboStopped();
            }
        }

        public List<Monster> MonsterList = new List<Monster>();

        /// <summary>
        /// 自动攻击时调用，判断是否可以释放技能
        /// </summary>
        public bool CanAutoAttack(int skillId)
        {
            // Fails on remaining cooldown, while the hit-reaction machine is active, or when the
            // player cannot attack; the last case also drops the chain ids so Update stops
            // chaining.
            RoleSkillData skillData = RoleSkill.Instance.GetRoleSkill(skillId);
            if (skillData != null && skillData.LeftCD != 0f)
            {
                //前置技能还在CD中
                return false;
            }

            if (PlayerRole.Instance.m_BeAttackedActionFSM != null)
            {
                if (PlayerRole.Instance.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
                {
                    //当前角色受击状态
                    return false;
                }
            }

            if (PlayerRole.Instance.CanAttack() == false)
            {
                m_iFirstSkillId = 0;
                m_iLastSkillId = 0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断是否可以识相(玩家操作，点击技能按钮)
        /// </summary>
        public bool CanAttack(int skillId)
        {
            //当前角色受击状态
            if (PlayerRole.Instance.m_BeAttackedActionFSM != null)
            {
                if (PlayerRole.Instance.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
                {
                    return false;
                }
            }

            if (PlayerRole.Instance.CanAttack() == false)
            {
                m_iFirstSkillId = 0;
                m_iLastSkillId = 0;
                return false;
            }

            return true;
        }

        //判断技能是否是连击中的技能
        private bool IsContinueSkill(int id)
        {
            if (m_iFirstSkillId == id)
            {
                return true;
            }

            return false;
        }

        private void PlaySkill(int id, int level)
        {
            // Clears any pending facing change. If the skill or the attack machine is missing
            // nothing plays, although callers have already updated the chain ids.
            NeedCheckJoyStick = false;

            Skill skill = SkillManager.Instance.GetSkill(id, level);
            if (skill != null && PlayerRole.Instance.m_AttackActionFSM != null)
            {
                PlayerRole.Instance.m_AttackActionFSM.SetAttackAction(skill.Data.Action, skill.Data.SkillID, skill.Data.Level);
                PlayerRole.Instance.m_AttackActionFSM.Start();
            }
        }

        /// <summary>
        /// Each hit refreshes the combo timer checked in Update and raises the count; from the
        /// third hit on, the count is shown on the DlgJoyStick2 dialog when it is visible.
        /// </summary>
        public void NotifyAttackSuccess()
        {
            m_LastAttackSuccessTime = Time.time;

            m_iComboCount++;

            if(m_iComboCount >= 3)
            {
                m_LastShowComboTime = Time.time;

                if(DlgBase<DlgJoyStick2, DlgJoyStick2Behaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgJoyStick2, DlgJoyStick2Behaviour>.singleton.ShowHitInfo(m_iComboCount);
                }
            }
        }

        /// <summary>
        /// Ends the chain but keeps m_iCurrentSkill, so Update can auto-cast it again once the
        /// machine is idle.
        /// </summary>
        public void NotifyAttackComplete()
        {
            m_iLastSkillId = 0;
            m_iFirstSkillId = 0;
            m_bPlayNext = false;
            NeedCheckJoyStick = false;
        }

        public void ForceAttackComplete()
        {
            m_iLastSkillId = 0;
            m_iFirstSkillId = 0;

            m_bPlayNext = false;
            NeedCheckJoyStick = false;
        }

        private int m_iComboCount = 0;
        private float m_LastAttackSuccessTime = 0;

        private float m_LastShowComboTime = 0;

        private bool m_bPlayNext = false;

        /// <summary>
        /// Selects the skill Update auto-casts and overwrites the level also used for chained
        /// skills.
        /// </summary>
        public void SetCurrentSkill(int skillID, int skillLevel)
        {
            m_iCurrentSkill = skillID;
            m_iSkillLevel = skillLevel;
        }

        public void CancelCurrentSkill()
        {
            m_iCurrentSkill = 0;
        }

        /// <summary>
        /// Clears the auto-cast skill as well as the chain, unlike CancelCurrentSkill.
        /// </summary>
        public void UpdateSkillIndex()
        {
            m_iCurrentSkill = 0;

            m_iFirstSkillId = 0;
            m_iLastSkillId = 0;
        }

        /// <summary>
        /// Read only while NeedCheckJoyStick is set, to pick the facing for the next chained skill.
        /// </summary>
        public bool JoyStickRight = false;
        public bool NeedCheckJoyStick = false;
    }
}
