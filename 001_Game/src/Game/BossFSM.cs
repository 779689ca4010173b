/*
 * Drives one boss monster's AI each frame. After its birth animation it patrols until a live
 * player comes within sight, then loops between an Action state and a Wait state. Each Action
 * comes from a weighted random roll on an AI template and is one of: cast a skill (with cooldown
 * and positioning), rest, or move. FSMUpdate dispatches on the current state, advances the shared
 * elapsed timer, and then checks for death, a pending triggered skill and a periodic interval
 * buff. Most transitions reset the shared timer, which each state uses for its own timeout.
 * Assigning through CurrentState also shows or hides the target HP panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI;
using Game.Logic;

namespace Game
{
    /// <summary>
    /// 怪物状态机
    /// </summary>
    class BossFSM : FSM
    {
        /// <summary>
        /// Top-level boss states. FSMUpdate selects one handler per frame from this value; None has
        /// no handler, so nothing happens until Initialize sets Born.
        /// </summary>
        public enum FSMState : int
        {
            None        = 0,
            Born        = 1,
            Patrol      = 2,
            Action      = 3,
            NextRound = 4,
            Wait        = 5,
            Dead        = 6,
            BeAttacked = 7,
            TriggeredSkill = 8,
            DirectMove        = 9,            
        }

        /// <summary>
        /// Sub-states used only inside FSMState.Action. DetermineBehaviour picks UseSkill, Rest or
        /// Move, and each of those ends in Complete, which hands control to Wait. None runs
        /// nothing.
        /// </summary>
        public enum ActionState : int
        {
            None = 0,
            UseSkill    = 1,
            Skilling    = 2,
            Rest        = 3,
            Move        = 4,
            Complete = 5,
        }

        private FSMState m_currentState = FSMState.None;

        /// <summary>
        /// True once this FSM has opened the target HP panel for the boss. It keeps the panel from
        /// being reopened every frame and lets entering Dead hide only a panel this FSM showed.
        /// </summary>
        private bool m_bShowTarget = false;

        public FSMState CurrentState
        {
            get { return m_currentState; }
            // Entering Action, BeAttacked or Wait selects this boss and shows its HP panel with
            // MonsterHpNum bars, once, and not while the map-loading dialog is up. Entering Dead
            // hides the panel. Several transitions write m_currentState directly (Born, Patrol,
            // NextRound, TriggeredSkill) and so skip this panel handling.
            set 
            {
                if (value == FSMState.Action || value == FSMState.BeAttacked || value == FSMState.Wait)
                {
                    if (!DlgMapLoading.singleton.GetVisible && !m_bShowTarget)
                    {
                        CharacterManager.Instance.SelectCharacterId = m_Boss.Id;
                        DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.singleton.SetHPBarNum(m_BossData.MonsterHpNum);
                        DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.singleton.SetVisible(true);
                        m_bShowTarget = true;
                    }
                }

                if (value == FSMState.Dead)
                {
                    if (m_bShowTarget)
                    {
                        DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.singleton.SetVisible(false);
                        m_bShowTarget = false;
                    }
                }

                m_currentState = value; 
            }
        }


        public ActionState m_currActionState = ActionState.None;
        private Skill m_curSkill                  ;
        private Monster m_Boss;
        private DataMonster m_BossData;
        /// <summary>
        /// Destination shared by DetermineBehaviour, GetBossTargetPos and the UseSkill and Move
        /// sub-states. The boss must get within 0.1 of it before a skill fires.
        /// </summary>
        private Vector3 m_vDestPos;
        
        private Player CurrentTarget;
        private float m_fSkillWaitTime = 0f;
        private float m_fRestTime = 0f;
        private float m_fMoveTime = 0f;
        private float m_fPatrolInterval;
        /// <summary>
        /// Time.time at which the current skill animation is expected to end. IsAttackComplete uses
        /// it as a fallback when the boss is far from the player on x.
        /// </summary>
        private float m_fSkillPlayedTime = 0f;

        public float m_vDirectMoveTargetX = 0f;
        public float m_vDirectMoveTargetZ = 0f;

        /// <summary>
        /// Time.time of the last interval-buff tick. At 0 the interval buff timer is not running;
        /// it starts only when the boss finishes being born within 200 units of the player.
        /// </summary>
        private float m_IntervalBuffTime = 0f;
        private bool m_bNeedCheckBuff = false;
        private float m_fIntervalTime = 0f;

        /// <summary>
        /// Per-skill last cast times that CheckCastSkill uses to enforce cooldowns. There is at
        /// most one entry per skill id, because lookup returns on the first match.
        /// </summary>
        public List<MonsterSkillInfo> m_SkillList = new List<MonsterSkillInfo>();

        public int m_PosIndex = -1;
        public bool m_HaveMoveto = true;       

        public BossFSM(Monster boss)
        {
            m_Boss = boss;
        }

        /// <summary>
        /// Hides the target panel only when this boss is the selected character and the panel is
        /// visible. It then drops the boss and data references and clears the substate and the
        /// cooldown history.
        /// </summary>
        public void Reset()
        {
            if (CharacterManager.Instance.SelectCharacterId == m_Boss.Id 
                && DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.singleton.IsVisible())
            {
                DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.singleton.SetVisible(false);
            }

            m_currentState = FSMState.None;
            m_currActionState = ActionState.None;
            m_curSkill = null;
            m_Boss = null;
            m_BossData = null;
            m_bShowTarget = false;


            m_SkillList.Clear();
        }

        protected override void Initialize()
        {
            // Config times are in milliseconds and are scaled by 0.001 into seconds. For example,
            // BornStayTime 1500 becomes 1.5 s before the bias ratio is applied.
            m_BossData = DataMonsterManager.Instance.GetDataByMonsterID(m_Boss.CsvId);

            m_fPatrolInterval = m_BossData.BornStayTime * 0.001f * Function.GetRatioByBias(m_BossData.BornStayTimeBias);
            m_currentState = FSMState.Born;
            m_SkillList.Clear();

            // The interval buff is checked only when both IntervalTime and IntervalBuffID are
            // non-zero.
            m_bNeedCheckBuff = m_BossData.IntervalTime == 0 || m_BossData.IntervalBuffID == 0 ? false : true;
            m_fIntervalTime = m_BossData.IntervalTime * 0.001f;
            ResetElapsedTime();
        }

        protected override void FSMUpdate()
        {                                 
            switch (CurrentState)
            {
                case FSMState.Born:
                    UpdateBossBornState();
                    break;
                case FSMState.Patrol:
                    UpdateBossPatrolState();
                    break;
                case FSMState.Action:
                    UpdateBossActionState();
                    break;
                case FSMState.Wait:
                    UpdateBossWaitState();
                    break;
                case FSMState.NextRound:
                    UpdateBossNextRoundState();
                    break;
                case FSMState.BeAttacked:
                    UpdateBossBeAttackedState();
                    break;
                case FSMState.TriggeredSkill:
                    UpdateTriggeredSkillState();
                    break;
                case FSMState.Dead:
                    UpdateBossDeadState();
                    break;
                case FSMState.DirectMove:
                    UpdateMonsterDirectMoveState();
                    break;
            }

            // The timer advances after the state handler runs, so a handler that called
            // ResetElapsedTime sees 0 this frame and deltaTime on the next.
            m_elapsedTime += Time.deltaTime;


            // Death is routed through the CurrentState setter so the HP panel gets hidden. While
            // the boss is dead, triggered skills and interval buffs are no longer checked.
            if (m_Boss != null && m_Boss.IsDead())
            {
                if (CurrentState != FSMState.Dead)
                {
                    CurrentState = FSMState.Dead;
                    return;
                }
            }
            else
            {
                CheckSwitchToTriggeredSkillState();
                CheckIntervalBuff();
            }
        }

        /// <summary>
        /// Every m_fIntervalTime seconds, applies IntervalBuffID as the boss's buff. It skips the
        /// replacement if the boss already holds a buff whose Time is -1. The timer restarts
        /// whether or not the buff was applied.
        /// </summary>
        void CheckIntervalBuff()
        {
            if (m_bNeedCheckBuff && m_IntervalBuffTime != 0f)
            {
                if ((Time.time - m_IntervalBuffTime) >= m_fIntervalTime)
                {
                    //前置Buff并没有什么作用，其实还是前置技能
                    if (m_Boss.CurrentBuff == null ||
                        (m_Boss.CurrentBuff != null && m_Boss.CurrentBuff.Time != -1)
                        )
                    {
                        m_Boss.CurrentBuff = DataBuffManager.Instance.GetDataByBuffID(m_BossData.IntervalBuffID);
                    }

                    m_IntervalBuffTime = Time.time;
                }
            }
        }

        /// <summary>
        /// The attack counts as finished when the attack-action FSM has reached End. It also counts
        /// as finished when the boss is more than MaxViewDistance from the player on x and the
        /// recorded animation end time has passed, so an attack far off-screen cannot stall the AI.
        /// </summary>
        public bool IsAttackComplete()
        {
            if (m_Boss.m_AttackActionFSM != null && m_Boss.m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.End)
            {
                return true;
            }
            else
            {
                if (Mathf.Abs(m_Boss.Pos.x - PlayerRole.Instance.Pos.x) > GameConfig.Instance.MaxViewDistance &&
                    Time.time > m_fSkillPlayedTime)//m_fSkillPlayedTime = 0f表示在长距离移动技能攻击后，停止拥塞情况
                {
                    return true;
                }
            }

            return false;
        }

        private void UpdateBossBornState()
        {
            // Waits while the boss sits at x and z both equal to 10000, or while its GameObject is
            // missing or inactive. Only after that does the birth animation timing start to count.
            if (m_Boss.Pos.x == 10000 && m_Boss.Pos.z == 10000)
            {
                return;
            }

            if (m_Boss.Object == null)
            {
                return;
            }

            if (!m_Boss.Object.activeSelf)
            {
                return;
            }

            float fPlay = m_Boss.AnimationMgr.GetAnimationTime(m_BossData.BornAnim);
            // Once the elapsed time covers the birth animation length, the boss switches to
            // Patrol, loops its Idle animation and resets the timer, so the patrol interval counts
            // from here.
            if (m_elapsedTime >= fPlay)
            {
                m_currentState = FSMState.Patrol;

                if (m_Boss.AnimationMgr != null)
                {
                    m_Boss.AnimationMgr.PlayAnimation(AnimationManager.AnimationType.Idle, AnimationManager.AnimationPriority.Lowest, WrapMode.Loop, false);
                }

                if(Vector3.Distance(PlayerRole.Instance.Pos , m_Boss.Pos) < 200)
                {
                    m_IntervalBuffTime = Time.time;
                }

                ResetElapsedTime();
            }
        }

		/// <summary>
		/// Gate checks: the boss stays passive while the loading dialog is up and it is still at
		/// full HP, and while it is missing, inactive or unable to attack.
		/// </summary>
		private void UpdateBossPatrolState()
		{
			if (DlgMapLoading.singleton.GetVisible && m_Boss.Hp == m_Boss.HpMax)
            {
                return;
            }

            if (m_Boss.Object == null)
            {
                return;
            }

            if (!m_Boss.Object.activeSelf)
            {
                return;
            }

            if (!m_Boss.CanAttack())
            {
                return;
            }

            // Shows the HP panel once, as soon as the boss is within MaxViewDistance + 2 of the
            // player on x, even before it starts acting.
            if (!DlgMapLoading.singleton.GetVisible && !m_bShowTarget &&
                Mathf.Abs(m_Boss.Pos.x - PlayerRole.Instance.Pos.x) < (GameConfig.Instance.MaxViewDistance + 2))
            {
                CharacterManager.Instance.SelectCharacterId = m_Boss.Id;
                DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.singleton.SetHPBarNum(m_BossData.MonsterHpNum);
                DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.singleton.SetVisible(true);
                m_bShowTarget = true;
            }

            if (m_elapsedTime < this.m_fPatrolInterval)
            {
                return;
            }

            // After the patrol interval has passed, the boss engages only if the nearest live
            // player is within EyeShot, measured in full 3D distance.
            Player curPlayer = GetNearestPlayer();

            if (curPlayer != null && Vector3.Distance(m_Boss.Pos, curPlayer.Pos) < m_BossData.EyeShot)
            {
                SwitchToActionState();
            }
		}

        /// <summary>
        /// In world-boss and guild-boss modes the local player is always the target while alive.
        /// Otherwise the result is the closest live player in the list, with the first one kept on
        /// ties, or null if every player is dead.
        /// </summary>
        Player GetNearestPlayer()
        {
            if (WorldBossManager.Instance.m_bInWorldBoss || GuildBossManager.Instance.m_bInGuildBoss)
            {
                if (!PlayerRole.Instance.IsDead())
                {
                    return PlayerRole.Instance;
                }
            }

            float shortestDist = float.MaxValue;
            Player targetPlayer = null;
            foreach (Player currPlayer in Ectype.Instance.PlayerList)
            {
                if (!currPlayer.IsDead())
                {
                    float currDist = Vector3.Distance(currPlayer.Pos, m_Boss.Pos);
                    if (currDist < shortestDist)
                    {
                        targetPlayer = currPlayer;
                        shortestDist = currDist;
                    }
                }
            }

            return targetPlayer;
        }


        /// <summary>
        /// The exit to Wait is checked before the sub-state runs. An action therefore lasts at
        /// least AIActTime seconds, and longer if the current attack is still playing.
        /// </summary>
        private void UpdateBossActionState()
        {
            if (IsAttackComplete() && m_elapsedTime >= m_Boss.AIActTime)
            {
                SwitchToWaitState();
                return;
            }

            switch (m_currActionState)
            {
                case ActionState.UseSkill:
                    UpdateActionUseSkillState();
                    break;
                case ActionState.Skilling:
                    UpdateActionSkillingState();
                    break;
                case ActionState.Rest:
                    UpdateActionRestState();
                    break;
                case ActionState.Move:
                    UpdateActionMoveState();
                    break;
                case ActionState.Complete:
                    UpdateActionCompleteState();
                    break;

            }
        }

        /// <summary>
        /// Retries the behaviour roll on every frame. This state is entered when the rolled skill
        /// was on cooldown, so the boss keeps re-rolling without waiting AIWaitTime.
        /// </summary>
        public void UpdateBossNextRoundState()
        {
            SwitchToActionState();
        }

        /// <summary>
        /// When a triggered skill is pending and no attack is playing, interrupts whatever the boss
        /// is doing, except BeAttacked, DirectMove, Dead or an already running triggered skill. It
        /// stops movement and starts the skill's attack action right away.
        /// </summary>
        void CheckSwitchToTriggeredSkillState()
        {
            if (m_Boss.Object == null)
            {
                return;
            }

            if (m_Boss.m_TriggeredSkill == null)
            {
                return;
            }

            if (m_Boss.AnimationMgr == null)
            {
                return;
            }

            if (IsAttackComplete() && 
                m_currentState != FSMState.BeAttacked &&
                m_currentState != FSMState.DirectMove &&
                m_currentState != FSMState.Dead && 
                m_currentState != FSMState.TriggeredSkill)
            {
                m_currentState = FSMState.TriggeredSkill;

                if (m_Boss.WorkMgr.IsWorking(WorkType.Move))
                {
                    m_Boss.WorkMgr.StopWork(WorkType.Move);
                }

                m_Boss.m_AttackActionFSM.SetAttackAction(m_Boss.m_TriggeredSkill.Data.Action, m_Boss.m_TriggeredSkill.Data.SkillID, m_Boss.m_TriggeredSkill.Data.Level);
                m_Boss.m_AttackActionFSM.Start();

                // Records when the triggered skill animation should end, which IsAttackComplete
                // uses for its far-distance fallback.
                m_fSkillPlayedTime = Time.time + m_Boss.AnimationMgr.GetAnimationTime(m_Boss.m_TriggeredSkill.Data.Action);
            }
        }

        void UpdateTriggeredSkillState()
        {
            if (IsAttackComplete())
            {
                SwitchToWaitState();
                // Clearing the pending skill after it finishes keeps
                // CheckSwitchToTriggeredSkillState from firing it again.
                m_Boss.m_TriggeredSkill = null;
            }
        }

        private void UpdateBossWaitState()
        {
            if (m_elapsedTime >= m_Boss.AIWaitTime)
            {
                SwitchToActionState();
            }
        }

        private void SwitchToActionState()
        {
            // Clears the sub-state first, so a failed roll cannot leave a stale UseSkill, Rest or
            // Move behind.
            m_currActionState = ActionState.None;
            bool bNextRound = false;
            if (DetermineBehaviour(ref bNextRound))
            {
                // Only a successful roll enters Action and resets the timer, so AIActTime and the
                // rest or move durations count from this moment.
                CurrentState = FSMState.Action;
                ResetElapsedTime();
            }
            else 
            {
                // On a failed roll, a skill on cooldown goes to NextRound for an immediate retry.
                // Any other failure goes to Wait and costs the full AIWaitTime.
                if (bNextRound)
                {
                    SwitchToNextRoundState();
                }
                else
                {
                    SwitchToWaitState();
                }
            }
        }

        private void SwitchToNextRoundState()
        {
            // Writes the field directly, so the elapsed timer and the HP panel are left untouched.
            m_currentState = FSMState.NextRound;
        }

        private void SwitchToWaitState()
        {
            // The timer is reset before the state changes, so AIWaitTime is measured from this
            // call. Any movement in progress is stopped.
            ResetElapsedTime();
            CurrentState = FSMState.Wait;

            if (m_Boss.IsState(WorkType.Move))
            {
                m_Boss.WorkMgr.StopWork(WorkType.Move);
            }
            
        }

        private bool DetermineTarget()
        {
            CurrentTarget = GetNearestPlayer();
            return CurrentTarget != null;
        }


        /// <summary>
        /// Returns true only after setting m_currActionState and whatever destination or timer that
        /// sub-state needs. bNextRound is set only in the case where the skill is on cooldown.
        /// </summary>
        private bool DetermineBehaviour(ref bool bNextRound)
        {
            if (!DetermineTarget())
            {
                return false;
            }

           
            bNextRound = false;

            // Determine a random action.
            DataAitemplate aiTemplate = AITemplateManager.Instance.GetAITemplate(m_BossData.AI, m_Boss.Hp / (float)m_Boss.HpMax, Mathf.Abs(CurrentTarget.Pos.x - m_Boss.Pos.x), Mathf.Abs(CurrentTarget.Pos.z - m_Boss.Pos.z));
            // The template is selected from the boss's HP fraction and its x and z gaps to the
            // target. For example, Hp 500 of HpMax 1000 gives 0.5.
            if (aiTemplate == null)
            {
                return false;
            }
                

            DataAiaction dataAction = null;
            // The integer overload returns 1 to 100, and the chances are read as cumulative bands.
            // With chances 30, 20, 10, 10, a roll of 1-30 picks Action1, 31-50 Action2, 51-60
            // Action3, 61-70 Action4, and 71-100 falls through to Action5. A zero action id yields
            // no action and a failed roll.
            int chance = UnityEngine.Random.RandomRange(1, 101);
            if (chance <= aiTemplate.ChanceOfAction1)
            {
                if (aiTemplate.Action1 != 0)
                    dataAction = DataAiactionManager.Instance.GetDataByActionID(aiTemplate.Action1);
            }
            else if (chance <= (aiTemplate.ChanceOfAction1 + aiTemplate.ChanceOfAction2))
            {
                if (aiTemplate.Action2 != 0)
                    dataAction = DataAiactionManager.Instance.GetDataByActionID(aiTemplate.Action2);
            }
            else if (chance <= (aiTemplate.ChanceOfAction1 + aiTemplate.ChanceOfAction2 + aiTemplate.ChanceOfAction3))
            {
                if (aiTemplate.Action3 != 0)
                    dataAction = DataAiactionManager.Instance.GetDataByActionID(aiTemplate.Action3);
            }
            else if (chance <= (aiTemplate.ChanceOfAction1 + aiTemplate.ChanceOfAction2 + aiTemplate.ChanceOfAction3 + aiTemplate.ChanceOfAction4))
            {
                if (aiTemplate.Action4 != 0)
                    dataAction = DataAiactionManager.Instance.GetDataByActionID(aiTemplate.Action4);
            }
            else
            {
                if (aiTemplate.Action5 != 0)
                    dataAction = DataAiactionManager.Instance.GetDataByActionID(aiTemplate.Action5);
            }

            if (dataAction != null)
            {
                if (dataAction.ActionType == "UseSkill")
                {
                    // Param1 and Param2 give the skill id and level. Param3 is the pre-cast wait
                    // in milliseconds. Param4 chooses between casting in place (0) and moving into
                    // range first (1).
                    m_curSkill = SkillManager.Instance.GetSkill(dataAction.Param1, dataAction.Param2);
                    if (m_curSkill == null)
                    {
                        return false;
                    }

                    // A reachable firing spot is required before the cooldown check, so an
                    // unreachable skill is not recorded as cast.
                    if (dataAction.Param4 == 1 && !GetBossTargetPos())
                    {
                        return false;
                    }

                    // CheckCastSkill records the cast time whenever it succeeds. The cooldown
                    // therefore starts at this decision, not when the animation actually plays.
                    if (!this.CheckCastSkill(m_curSkill))
                    {
                        bNextRound = true;
                        return false;
                    }

                    m_fSkillWaitTime = dataAction.Param3 * 0.001f;

                    if (dataAction.Param4 == 0)//not move
                    {
                        m_vDestPos = m_Boss.Pos;
                    }
                    else if (dataAction.Param4 == 1) //move 
                    {
                        if (!GetBossTargetPos())
                        {
                            return false;
                        }

                        if (Vector3.Distance(m_Boss.Pos, m_vDestPos) > 0.1f)
                        {
                            m_Boss.MoveTo(m_vDestPos);
                        }

                        // When the destination has the same x as the boss, it only changes z, so
                        // the boss turns to face the target now.
                        if (m_Boss.Pos.x == m_vDestPos.x)
                        {
                            m_Boss.SetFaceDirection(CurrentTarget.Pos.x, m_Boss.Pos.x);
                        }
                    }
                    else
                    {
                        return false;
                    }

                    m_currActionState = ActionState.UseSkill;
                    return true;
                }
                else if (dataAction.ActionType == "Rest")
                {
                    // Rest time is Param1 milliseconds scaled by the bias ratio from Param2. For
                    // example, 2000 at ratio 1 gives 2 s.
                    m_fRestTime = dataAction.Param1 * Function.GetRatioByBias(dataAction.Param2) * 0.001f;
                    m_currActionState = ActionState.Rest;
                    return true;
                }
                else if (dataAction.ActionType == "Move")
                {
                    Vector3 vDir = Vector3.zero;
                    // Move duration is Param2 milliseconds scaled by the bias ratio from Param3.
                    // Case 1 and case 3 use it together with MoveSpeed to set the travel distance.
                    m_fMoveTime = dataAction.Param2 * Function.GetRatioByBias(dataAction.Param3)*0.001f;
                    switch (dataAction.Param1)
                    {
                        case 1:// Param2,Param3两个参数表示随机位置和随机时间
                            // Picks a random heading on the xz plane. For example, a 2 s duration
                            // at MoveSpeed 3 puts the destination 6 units away in that direction.
                            float fRotation = UnityEngine.Random.RandomRange(0, Mathf.PI*2);
                            vDir = new Vector3(Mathf.Cos(fRotation), 0f, Mathf.Sin(fRotation));
                            m_vDestPos = m_Boss.Pos + vDir * m_fMoveTime * m_Boss.MoveSpeed;
                            break;
                        case 2:// Param4表示距离玩家距离百分之
                            // Param4 is the share of the gap to keep. For example, Param4 25 gives
                            // 0.75, so the boss moves three quarters of the way toward the target.
                            // Values outside 0-100 are clamped.
                            float fDis = (100 - dataAction.Param4) / 100f;
                            fDis = Mathf.Clamp(fDis, 0f, 1f);
                            m_vDestPos = m_Boss.Pos + (CurrentTarget.Pos - m_Boss.Pos) * fDis;
                            if(Vector3.Distance(CurrentTarget.Pos, m_Boss.Pos)<0.6f)//为了兼容老技能表，距离小于0.6的话，代表没有找到移动位置
                            {
                                return false;
                            }
                            break;
                        case 3:
                            // Moves directly away from the target, covering the duration times the
                            // speed.
                            vDir = (m_Boss.Pos - CurrentTarget.Pos).normalized;
                            m_vDestPos = m_Boss.Pos + vDir * m_fMoveTime * m_Boss.MoveSpeed;
                            break;
                        default:
                            return false;

                    }

                    // The destination is clamped to the current scene bounds on x and z, so the
                    // boss never walks out of the playable area.
                    m_vDestPos.x = Mathf.Clamp(m_vDestPos.x, SceneManager.Instance.CurrSceneMinX, SceneManager.Instance.CurrSceneMaxX);
                    m_vDestPos.z = Mathf.Clamp(m_vDestPos.z, SceneManager.Instance.CurrSceneMinZ, SceneManager.Instance.CurrSceneMaxZ);
                    if (Vector3.Distance(m_Boss.Pos, m_vDestPos) > 0.1f)
                    {
                        m_Boss.MoveTo(m_vDestPos);
                    }
  

                    m_currActionState = ActionState.Move;
                    return true;

                }
                else
                {
                    return false;
                }                   
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// The pre-cast wait counts down only after the boss has reached its firing spot, within
        /// 0.1. At that point movement stops and the boss turns to the target before the skill
        /// plays.
        /// </summary>
        private void UpdateActionUseSkillState()
        {
            if (CurrentTarget != null && CurrentTarget.IsDead())
            {
                m_currActionState = ActionState.Complete;
                return;
            }

            if (Vector3.Distance(m_Boss.Pos, m_vDestPos) <= 0.1f)
            {
                if (m_Boss.WorkMgr.IsWorking(WorkType.Move))
                {
                    m_Boss.WorkMgr.StopWork(WorkType.Move);
                }

                m_Boss.SetFaceDirection(CurrentTarget.Pos.x,m_Boss.Pos.x);
                // Decrements by the frame time and floors at 0. For example, 0.3 s left with a 0.5
                // s frame becomes 0, and the skill fires on this frame.
                m_fSkillWaitTime = m_fSkillWaitTime - Time.deltaTime > 0f ? m_fSkillWaitTime - Time.deltaTime : 0f;
                if (m_fSkillWaitTime > 0f)
                {
                    return;
                }

                PlaySkill(m_curSkill.Data.SkillID, m_curSkill.Data.Level);
                m_currActionState = ActionState.Skilling;

                m_fSkillPlayedTime = Time.time + m_Boss.AnimationMgr.GetAnimationTime(m_curSkill.Data.Action);
            }
        }


        private void UpdateActionSkillingState()
        {
            if (IsAttackComplete())
            {
                m_Boss.WorkMgr.JudgeNeedIdle = true;
                m_currActionState = ActionState.Complete;
            }
            else
            {
                // Chains combo skills. When the attack reaches its AfterAttackAction phase and the
                // skill names a NextSkillID, PlaySkill replaces m_curSkill with that skill at the
                // same level. The chain then continues through the new skill's own NextSkillID,
                // and it stops if the lookup fails.
                if(m_curSkill!=null && 
                    m_Boss.m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.AfterAttackAction &&
                    m_curSkill.Data.NextSkillID != 0)
                {
                    PlaySkill(m_curSkill.Data.NextSkillID, m_curSkill.Data.Level);
                    if (m_curSkill != null)
                    {
                        m_fSkillPlayedTime = Time.time + m_Boss.AnimationMgr.GetAnimationTime(m_curSkill.Data.Action);
                    }
                }
            }
        }


        private void UpdateActionRestState()
        {
            if (m_elapsedTime >= m_fRestTime)
            {
                m_currActionState = ActionState.Complete;
            }
        }


        private void UpdateActionMoveState()
        {
            // A move ends on arrival within 0.1 or when its duration runs out, whichever comes
            // first, so a blocked path cannot hold the boss in Move forever.
            if (Vector3.Distance(m_Boss.Pos, m_vDestPos) <= 0.1f || m_elapsedTime >= m_fMoveTime)
            {
                m_currActionState = ActionState.Complete;
            }
        }


        private void UpdateActionCompleteState()
        {
            SwitchToWaitState();
        }

        /// <summary>
        /// Nothing runs while dead, and no transition leads out of Dead.
        /// </summary>
        private void UpdateBossDeadState()
        {

        }

        private void UpdateBossBeAttackedState()
        {
            // Abandons any pending skill. The boss stays in this state for at least ResistTime
            // milliseconds and until the hit-reaction FSM has returned to None, then rolls a new
            // behaviour.
            m_curSkill = null;
            m_Boss.WorkMgr.JudgeNeedIdle = true;

            if (m_elapsedTime < m_BossData.ResistTime * 0.001f)
            {
                return;
            }

            if (m_Boss.m_BeAttackedActionFSM != null &&
                m_Boss.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
            {
                return;
            }

            SwitchToActionState();
        }

        /// <summary>
        /// Finds where the boss should stand so the target's x gap falls within the skill's range,
        /// always lining up on the target's z. It returns false when there is no skill, no target
        /// or no active-area spot.
        /// </summary>
        bool GetBossTargetPos()
        {
            if (m_curSkill == null)
            {
                return false;
            }

            if (CurrentTarget == null)
            {
                return false;
            }

            // Determine target position.
            float fMinRange = m_curSkill.Data.RangeMin;
            float fMaxRange = m_curSkill.Data.RangeMax;

            // prevent error
            if (fMaxRange < fMinRange)
            {
                fMaxRange = fMinRange;
            }

            // When the x gap is already in range and the boss's x at the target's z lies inside
            // the active area, the boss only slides along z.
            if (Mathf.Abs(m_Boss.Pos.x - CurrentTarget.Pos.x) <= fMaxRange &&
                Mathf.Abs(m_Boss.Pos.x - CurrentTarget.Pos.x) >= fMinRange &&
                SceneManager.Instance.IsInActiveArea(m_Boss.Pos.x, CurrentTarget.Pos.z))
            {
                m_vDestPos = new Vector3(m_Boss.Pos.x, m_Boss.Pos.y, CurrentTarget.Pos.z);
                return true;
            }
           
            // Otherwise the four candidates are the target's x offset by the minimum and maximum
            // range on each side. For example, with target x 10, min 2 and max 5, the candidates
            // are 8, 5, 12 and 15. The closest active one wins, so a boss at x 0 on the target's
            // line picks 5.
            float[] detX = new float[] {  CurrentTarget.Pos.x - fMinRange, 
                                        CurrentTarget.Pos.x - fMaxRange, 
                                        CurrentTarget.Pos.x + fMinRange, 
                                        CurrentTarget.Pos.x + fMaxRange
                                       };

            float minDist = float.MaxValue;
            bool bFind = false;

            for (int i = 0; i < detX.Length; i++)
            {
                if (SceneManager.Instance.IsInActiveArea(detX[i], CurrentTarget.Pos.z))
                {
                    Vector3 pos = new Vector3(detX[i], m_Boss.Pos.y, CurrentTarget.Pos.z);
                    float dist = Vector3.Distance(pos, m_Boss.Pos);
                    if (dist < minDist)
                    {
                        bFind = true;

                        minDist = dist;
                        m_vDestPos = pos;
                    }
                }
            }

            return bFind;
        }

        /// <summary>
        /// If the skill lookup fails, m_curSkill is left null and the attack-action FSM is not
        /// restarted.
        /// </summary>
        private void PlaySkill(int id, int level)
        {
            m_curSkill = SkillManager.Instance.GetSkill(id, level);

            if (m_curSkill != null)
            {
                m_Boss.m_AttackActionFSM.SetAttackAction(m_curSkill.Data.Action, m_curSkill.Data.SkillID, m_curSkill.Data.Level);
                m_Boss.m_AttackActionFSM.Start();
            }
        }

        /// <summary>
        /// The move is issued once, when m_HaveMoveto is false and no attack is playing. Arrival is
        /// tested on the xz plane within 0.1; on arrival the boss switches to Wait and the stored
        /// target is snapped to the boss's actual position.
        /// </summary>
        void UpdateMonsterDirectMoveState()
        {
            if (m_Boss == null || m_Boss.m_AttackActionFSM == null)
            {
                return;
            }

            if (!IsAttackComplete())
            {
                return;
            }

            if (!m_HaveMoveto)
            {
                m_Boss.MoveTo(new Vector3(m_vDirectMoveTargetX, 0, m_vDirectMoveTargetZ));
                m_HaveMoveto = true;
            }

            if (Vector3.Distance(new Vector3(m_Boss.Pos.x, 0, m_Boss.Pos.z), new Vector3(m_vDirectMoveTargetX, 0, m_vDirectMoveTargetZ)) <= 0.1f)
            {
                SwitchToWaitState();

                m_vDirectMoveTargetX = m_Boss.Pos.x;
                m_vDirectMoveTargetZ = m_Boss.Pos.z;
            }
        }

        /// <summary>
        /// A skill with no entry yet is always allowed, and the cast is recorded. After that,
        /// casting requires CDTime milliseconds since the last cast. For example, CDTime 3000, last
        /// cast at 10.0 and now 12.5 gives 2.5 s, which is less than 3, so it fails and nothing is
        /// updated.
        /// </summary>
        public bool CheckCastSkill(Skill skill)
        {
            foreach (MonsterSkillInfo msi in this.m_SkillList)
            {
                if (msi.skillId == skill.Data.SkillID)
                {
                    if (Time.time - msi.lastCastTime >= skill.Data.CDTime * 0.001f)
                    {
                        msi.lastCastTime = Time.time;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            MonsterSkillInfo newSkill = new MonsterSkillInfo();
            newSkill.skillId = skill.Data.SkillID;
            newSkill.lastCastTime = Time.time;
            this.m_SkillList.Add(newSkill);
            return true;
        }
    }
}
