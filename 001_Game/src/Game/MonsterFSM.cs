/*
 * Runs one monster's AI each frame as a state machine on top of FSM. Born waits out the born
 * animation, then Patrol waits for a living player within EyeShot. After that the monster cycles
 * between Action, which carries out a weighted random behaviour (cast a skill, rest or move), and
 * Wait. Outside callers push it into BeAttacked or BeAbsorbed, or set m_currentState to
 * DirectMove. A pending triggered skill on the monster overrides most states as soon as the
 * running attack finishes. The inherited m_elapsedTime timer is shared by all states and reset on
 * most transitions. Skill cooldowns live in m_SkillList, and position slots reserved around the
 * target are released whenever the monster leaves its action.
 */
using Game.UI;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    internal class MonsterFSM : FSM
    {
        public enum FSMState
        {
            None,

            // initialized.
            Born,

            // patrol around, waiting for player in to view.
            Patrol,

            /// <summary>
            /// The monster is carrying out a chosen behaviour, with the step it is on held in
            /// m_currActionState.
            /// </summary>
            Action,

            // round completed, waiting for next round.
            NextRound,

            // waitting for something happen.
            Wait,

            /// <summary>
            /// Forced by FSMUpdate on any frame the monster reports IsDead, whatever state was
            /// current.
            /// </summary>
            Dead,
            BeAttacked,
            BeAbsorbed,
            TriggeredSkill,

            //被关卡触发器DirectMove
            DirectMove,
        };

        public enum ActionState
        {
            None,

            // select skill to use from the skill list.
            UseSkill,

            // actively rest for some time.
            Rest,

            // active move to random position.
            Move,

            // current action completed.
            Complete
        };

        /// <summary>
        /// Public, so outside code can set it directly; nothing in this class ever assigns
        /// DirectMove.
        /// </summary>
        public FSMState m_currentState;

        /// <summary>
        /// Only meaningful while m_currentState is Action; SwitchToActionState clears it and
        /// DetermineBehaviour sets it.
        /// </summary>
        public ActionState m_currActionState;

        // The skill to use, may be usefull if targeted.
        private Skill m_curSkill;

        private Monster m_monster;
        private DataMonster m_MonsterData;
        private Vector3 m_vDestPos;
        /// <summary>
        /// One cooldown record per skill id, added the first time CheckCastSkill sees that id and
        /// cleared by Reset and Initialize.
        /// </summary>
        public List<MonsterSkillInfo> m_SkillList = new List<MonsterSkillInfo>();

        /// <summary>
        /// Chosen by DetermineTarget each time an action is picked; the release calls use it to
        /// give back a reserved slot.
        /// </summary>
        private Player CurrentTarget;
        /// <summary>
        /// Seconds still to wait before casting, counted down only once the monster has reached
        /// m_vDestPos.
        /// </summary>
        private float m_fSkillWaitTime;
        private float m_fRestTime;
        private float m_fMoveTime;
        /// <summary>
        /// Random distance between the skill's RangeMin and RangeMax; it scales the x offset of the
        /// reserved slot around the target.
        /// </summary>
        public float m_fCurrSkillRange;
        /// <summary>
        /// Seconds the monster must spend in Patrol before it looks for players, derived from
        /// BornStayTime in milliseconds.
        /// </summary>
        private float m_fPatrolInterval;
        /// <summary>
        /// Time.time at which the current skill animation should end; IsAttackComplete uses it as a
        /// fallback when the monster is off-screen.
        /// </summary>
        private float m_fSkillPlayedTime;
        public float m_vDirectMoveTargetX;
        public float m_vDirectMoveTargetZ;
        /// <summary>
        /// Time.time of the last interval-buff tick. While it is 0 CheckIntervalBuff does nothing,
        /// and it only becomes nonzero when the born phase ends with the local player within 200
        /// units.
        /// </summary>
        private float m_IntervalBuffTime;
        private bool m_bNeedCheckBuff;
        private float m_fIntervalTime;
        private BombAction m_BombAction;
        /// <summary>
        /// Index of the slot reserved in the target's m_MonsterPosSet; it stays -1 until the first
        /// reservation.
        /// </summary>
        public int m_PosIndex = -1;
        public Vector3 m_vAbsorbCenter;
        /// <summary>
        /// True once the DirectMove order has been issued; outside code sets it to false to make
        /// UpdateMonsterDirectMoveState call MoveTo once.
        /// </summary>
        public bool m_HaveMoveto = true;

        /// <summary>
        /// Only stores the monster; table data and the starting state are loaded in Initialize.
        /// </summary>
        public MonsterFSM(Monster monster)
        {
            m_monster = monster;
        }

        /// <summary>
        /// Also drops the monster reference and the cooldown records, so after this call the
        /// instance no longer refers to any monster.
        /// </summary>
        public void Reset()
        {
            m_currentState = FSMState.None;
            m_currActionState = ActionState.None;
            m_curSkill = null;
            m_monster = null;
            m_MonsterData = null;
            m_SkillList.Clear();
        } 
        protected override void Initialize()
        {
            m_MonsterData = DataMonsterManager.Instance.GetDataByMonsterID(m_monster.CsvId);

            // Milliseconds become seconds and are scaled by the bias ratio. For example,
            // BornStayTime 2000 with a ratio of 1 gives 2 seconds.
            m_fPatrolInterval = m_MonsterData.BornStayTime * 0.001f * Function.GetRatioByBias(m_MonsterData.BornStayTimeBias);

            m_currentState = FSMState.Born;

            m_SkillList.Clear();

            // The interval buff runs only when both the interval and the buff id are nonzero.
            m_bNeedCheckBuff = (m_MonsterData.IntervalTime != 0f && m_MonsterData.IntervalBuffID != 0);

            m_fIntervalTime = m_MonsterData.IntervalTime * 0.001f;

            // Starts the timer from zero so the Born state measures the born animation from this
            // point.
            ResetElapsedTime();
        }

        /// <summary>
        /// The state handler runs first, then the timer advances. Death is then checked and
        /// overrides whatever state the handler chose; on that frame the triggered-skill and
        /// interval-buff checks are skipped.
        /// </summary>
        protected override void FSMUpdate()
        {
            switch (m_currentState)
            {
                case FSMState.Born:
                    UpdateMonsterBornState();
                    break;
                case FSMState.Patrol:
                    UpdateMonsterPatrolState();
                    break;
                case FSMState.Action:
                    UpdateMonsterActionState();
                    break;
                case FSMState.NextRound:
                    UpdateMonsterNextRoundState();
                    break;
                case FSMState.Wait:
                    UpdateMonsterWaitState();
                    break;
                case FSMState.BeAttacked:
                    UpdateMonsterBeAttackedState();
                    break;
                case FSMState.BeAbsorbed:
                    UpdateMonsterBeAbsorbedState();
                    break;
                case FSMState.TriggeredSkill:
                    UpdateTriggeredSkillState();
                    break;
                case FSMState.Dead:
                    UpdateMonsterDeadState();
                    break;
                case MonsterFSM.FSMState.DirectMove:
                    UpdateMonsterDirectMoveState();
                    break;
            }

            m_elapsedTime += Time.deltaTime;
            if (m_monster != null)
            {
                if (m_monster.IsDead())
                {
                    m_currentState = FSMState.Dead;
                    return;
                }
            }

            //switch trigger skill state
            CheckSwitchToTriggeredSkillState();

            CheckIntervalBuff();
        }

        /// <summary>
        /// Reapplies the monster's interval buff every m_fIntervalTime seconds after the last tick.
        /// For example, IntervalTime 5000 makes it fire once at least 5 seconds have passed.
        /// </summary>
        void CheckIntervalBuff()
        {
            if (m_bNeedCheckBuff && m_IntervalBuffTime != 0f)
            {
                if (Time.time - m_IntervalBuffTime >= m_fIntervalTime)
                {
                    // A current buff whose Time is -1 is kept rather than replaced, but the tick
                    // time still restarts below.
                    if (m_monster.CurrentBuff == null || (m_monster.CurrentBuff != null && m_monster.CurrentBuff.Time != -1))
                    {
                        m_monster.CurrentBuff = DataBuffManager.Instance.GetDataByBuffID(m_MonsterData.IntervalBuffID);
                    }
                    m_IntervalBuffTime = Time.time;
                }
            }
        }

        /// <summary>
        /// Returns early while the monster sits at x and z of 10000, is hidden, or has no active
        /// object. m_elapsedTime keeps rising meanwhile in FSMUpdate, so the born animation may
        /// already count as finished when the monster first appears.
        /// </summary>
        void UpdateMonsterBornState()
        {
            if (m_monster.Pos.x == 10000 && m_monster.Pos.z == 10000)
                return;
            if (m_monster.NeedHide)
                return;

            if (m_monster.Object == null)
                return;

            if (!m_monster.Object.activeSelf)
                return;

            float fBornPlayTime = m_monster.AnimationMgr.GetAnimationTime(m_MonsterData.BornAnim);
            if (m_elapsedTime > fBornPlayTime)
            {
                ResetElapsedTime();

                m_currentState = FSMState.Patrol;

                // Only here can the interval-buff clock start; if the local player is 200 or more
                // units away at this moment, CheckIntervalBuff never fires for this monster.
                if( Vector3.Distance(PlayerRole.Instance.Pos, m_monster.Pos) < 200)
                {
                    m_IntervalBuffTime = Time.time;
                }
            }
        }

        void UpdateMonsterPatrolState()
        {
            // While the map-loading dialog is shown, only an unhurt monster is held; a damaged one
            // keeps patrolling.
            if( DlgMapLoading.singleton.GetVisible && m_monster.Hp == m_monster.HpMax )
                return;

            if (m_monster.Object == null)
                return;

            if (!m_monster.Object.activeSelf)
                return;

            if (!m_monster.CanAttack())
                return;

            // Uses only the x gap to the local player for showing the HP bar, whereas the switch
            // to Action below uses full 3D distance against EyeShot.
            if (Mathf.Abs(m_monster.Pos.x - PlayerRole.Instance.Pos.x) < GameConfig.Instance.MaxViewDistance + 2.0f)
            {
                ShowMonsterHp();
            }

            if (m_elapsedTime < m_fPatrolInterval)
                return;

            // If player is in this monster's range, switch to action state
            Player Target = GetNearestPlayer();
            if (Target != null && Vector3.Distance(m_monster.Pos, Target.Pos) < m_MonsterData.EyeShot)
            {
                ShowMonsterHp();
                SwitchToActionState();
            }
        }

        /// <summary>
        /// Only ever turns the bar on; UpdateMonsterDeadState is what turns it off.
        /// </summary>
        void ShowMonsterHp()
        {
            if (m_monster.NeedHide)
                return;

            if (!m_monster.ShowHp)
            {
                m_monster.ShowHp = true;
            }
        }

        /// <summary>
        /// In a world-boss or guild-boss fight the local player is always chosen while alive.
        /// Otherwise, or if the local player is dead, the nearest living member of the Ectype
        /// player list is chosen. With the strict comparison, ties keep the earlier player, and the
        /// result is null when every player is dead.
        /// </summary>
        private Player GetNearestPlayer()
        {
            if( Logic.WorldBossManager.Instance.m_bInWorldBoss || Logic.GuildBossManager.Instance.m_bInGuildBoss )
            {
                if(!PlayerRole.Instance.IsDead())
                    return PlayerRole.Instance;
            }
            // Find nearest target
            float fMinDistance = float.MaxValue;
            Player targetPlayer = null;
            foreach (Player p in Game.Logic.Ectype.Instance.PlayerList)
            {
                if (p.IsDead()) continue;

                float playerDist = Vector3.Distance(p.Pos, m_monster.Pos);
                if (playerDist < fMinDistance)
                {
                    targetPlayer = p;
                    fMinDistance = playerDist;
                }
            }

            return targetPlayer;
        }

        /// <summary>
        /// The attack counts as complete when the attack FSM is idle. It also counts as complete
        /// when the monster is more than MaxViewDistance away in x from the local player and the
        /// recorded animation end time has passed, so off-screen monsters do not wait on their
        /// attack FSM.
        /// </summary>
        public bool IsAttackComplete()
        {
            if (m_monster.m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.None)
            {
                return true;
            }

            if (Mathf.Abs(m_monster.Pos.x - PlayerRole.Instance.Pos.x) > GameConfig.Instance.MaxViewDistance && 
                Time.time > m_fSkillPlayedTime)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs after the state handler on every frame the monster survives. Once the running
        /// attack is complete and the monster is not absorbed, hit, direct-moving, dead or already
        /// casting, it stops any move, starts the triggered skill and records when its animation
        /// should end.
        /// </summary>
        void CheckSwitchToTriggeredSkillState()
        {
            if ( m_monster.Object == null)
                return;

            if( m_monster.m_TriggeredSkill == null)
                return;

            if (m_monster.AnimationMgr == null)
                return;

            if( IsAttackComplete() &&
                m_currentState != FSMState.BeAbsorbed &&
                m_currentState != FSMState.BeAttacked &&
                m_currentState != FSMState.DirectMove &&
                m_currentState != FSMState.Dead &&
                m_currentState != FSMState.TriggeredSkill)
            {
                m_currentState = FSMState.TriggeredSkill;

                if (m_monster.WorkMgr.IsWorking(WorkType.Move))
                {
                    m_monster.WorkMgr.StopWork(WorkType.Move);
                }

                m_monster.m_AttackActionFSM.SetAttackAction( m_monster.m_TriggeredSkill.Data.Action, m_monster.m_TriggeredSkill.Data.SkillID, m_monster.m_TriggeredSkill.Data.Level);
                m_monster.m_AttackActionFSM.Start();
                
                m_fSkillPlayedTime = Time.time + m_monster.AnimationMgr.GetAnimationTime(m_monster.m_TriggeredSkill.Data.Action);
            }
        }

        /// <summary>
        /// Clears m_TriggeredSkill only after the skill finishes; CheckSwitchToTriggeredSkillState
        /// cannot fire again meanwhile because it excludes the TriggeredSkill state.
        /// </summary>
        void UpdateTriggeredSkillState()
        {
            if (IsAttackComplete())
            {
                SwitchToWaitState();

                m_monster.m_TriggeredSkill = null;
            }
        }

        /// <summary>
        /// Ignored while absorbed, direct-moving, born or dead, while an attack is still running,
        /// or when the bomb carries no data.
        /// </summary>
        public void SwitchToBeAbsorbedState(BombAction bombaction, Vector3 center)
        {
            if (m_currentState == FSMState.BeAbsorbed 
                || m_currentState == FSMState.DirectMove
                || m_currentState == FSMState.Born
                || m_currentState == FSMState.Dead)
            {
                return;
            }

            if (m_monster.m_AttackActionFSM != null && m_monster.m_AttackActionFSM.m_currentState != AttackActionFSM.FSMState.None)
            {
                return;
            }

            if (bombaction == null || bombaction.BombData == null)
                return;

            m_BombAction = bombaction;
            m_vAbsorbCenter = center;

            m_currentState = FSMState.BeAbsorbed;
            ShowMonsterHp();

            // Skipping a zero-length hurt clip keeps the division below from using a zero length.
            // The values passed are the configured freeze point and its share of the clip: a
            // freeze point of 0.2 on a 0.5-second clip gives 0.4.
            if (m_monster.AnimationMgr.GetAnimationTime("hurt") != 0f)
            {
                m_monster.AnimationMgr.PlayAnimationWithoutBlend("hurt", AnimationManager.AnimationPriority.High, WrapMode.Once, false, 0f, m_monster.m_AnimationCfg == null ? 0.0f : m_monster.m_AnimationCfg.HurtFreezePointTime,
                     m_monster.m_AnimationCfg == null ? 0.0f : m_monster.m_AnimationCfg.HurtFreezePointTime / m_monster.AnimationMgr.GetAnimationTime("hurt"));
            }

            if (m_monster.IsMoving())
            {
                m_monster.StopMove();
            }
        }

        /// <summary>
        /// While the bomb is active, the monster is pulled straight toward the centre at
        /// AbsorbSpeed units per second until it is within AbsorbTargetRadius. For example, at a
        /// distance of 5, speed 10 and deltaTime 0.02, it moves 0.2 units per frame. After the bomb
        /// ends, the monster waits for its hit reaction to finish, resets the hurt clip's speed and
        /// picks a new action.
        /// </summary>
        void UpdateMonsterBeAbsorbedState()
        {
            if (m_BombAction != null && m_BombAction.BombData != null)
            {
                if (m_BombAction.IsActive)
                {
                    float fDist = Vector3.Distance(m_monster.Pos, m_vAbsorbCenter);
                    if (fDist > m_BombAction.BombData.AbsorbTargetRadius)
                    {
                        Vector3 direction = m_vAbsorbCenter - m_monster.Pos;
                        // Dividing by the distance gives a unit direction, so the step length
                        // depends only on speed and frame time.
                        direction /= fDist;
                        m_monster.Pos = m_monster.Pos + direction * Time.deltaTime * m_BombAction.BombData.AbsorbSpeed;
                    }
                    return;
                }
                else
                {
                    m_BombAction = null;
                }
            }

            if (m_monster.m_BeAttackedActionFSM != null && m_monster.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
                return;
            if (m_monster.AnimationMgr.GetAnimationTime("hurt") != 0f)
            {
                m_monster.AnimationMgr.SetAnimationSpeed("hurt", 1f);
            }

            SwitchToActionState();
        }

        /// <summary>
        /// Once the attack is complete and AIActTime seconds have passed since the action began,
        /// the monster goes to Wait whatever step it is on. This also ends a move that never
        /// arrives or a cast that never reaches its position.
        /// </summary>
        void UpdateMonsterActionState()
        {
            if ( IsAttackComplete() && m_elapsedTime >= m_monster.AIActTime)
            {
                SwitchToWaitState();
                return;
            }

            switch (m_currActionState)
            {
                case ActionState.UseSkill:
                    UpdateActionUseSkillState();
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
        /// Retries the choice on the very next frame with no wait; DetermineBehaviour enters this
        /// path only when the rolled skill is still on cooldown.
        /// </summary>
        void UpdateMonsterNextRoundState()
        {
            SwitchToActionState();
        }

        void UpdateMonsterWaitState()
        {
            if (m_elapsedTime >= m_monster.AIWaitTime)
            {
                SwitchToActionState();
            }
        }

        void SwitchToNextRoundState()
        {
            m_currentState = FSMState.NextRound;
        }

        /// <summary>
        /// On success the monster enters Action with the timer reset. On failure it goes to
        /// NextRound, which retries at once, when a skill was on cooldown. Any other failure, such
        /// as no target, no template, an empty action slot or being already next to the player,
        /// goes to Wait for AIWaitTime.
        /// </summary>
        void SwitchToActionState()
        {
            ShowMonsterHp();
            m_currActionState = ActionState.None;

            bool bNextRound = false;
            // Determine AI behaviour
            if (DetermineBehaviour(ref bNextRound))
            {
                m_currentState = FSMState.Action;
                ResetElapsedTime();
                return;
            }

            // cannot determine AI behaviour? 
            if (bNextRound)
            {
                SwitchToNextRoundState();
            }
            else
            {
                SwitchToWaitState();
            }
        }

        /// <summary>
        /// Resets the timer that UpdateMonsterWaitState compares with AIWaitTime, gives back any
        /// slot held around the target and stops any move.
        /// </summary>
        void SwitchToWaitState()
        {
            ShowMonsterHp();

            ResetElapsedTime();

            if (CurrentTarget != null)
            {
                CurrentTarget.m_MonsterPosSet.ClearUsePlace(m_monster);
            }

            if (m_monster.IsState(WorkType.Move))
            {
                m_monster.WorkMgr.StopWork(WorkType.Move);
            }

            m_currentState = FSMState.Wait;
        }

        bool DetermineTarget()
        {
            CurrentTarget = GetNearestPlayer();
            if (CurrentTarget == null)
                return false;
            return true;
        }

        /// <summary>
        /// Picks a target, then an AI template keyed by the AI id, the HP fraction and the x and z
        /// gaps to the target. It rolls 1 to 100 against cumulative action chances and prepares the
        /// chosen action. It returns true only when an action is ready, in which case
        /// m_currActionState is set.
        /// </summary>
        bool DetermineBehaviour( ref bool bNextRound)
        {
            if (!DetermineTarget())
                return false;

            bNextRound = false;

            DataAitemplate csvAITemplate = AITemplateManager.Instance.GetAITemplate(m_MonsterData.AI, (float)m_monster.Hp / m_monster.HpMax, Mathf.Abs(CurrentTarget.Pos.x - m_monster.Pos.x), Mathf.Abs(CurrentTarget.Pos.z - m_monster.Pos.z));
            if (csvAITemplate == null)
                return false;

            DataAiaction csvAction = null;

            // The int overload's upper bound is exclusive, so roll is 1 to 100. With chances 30,
            // 20, 10 and 0, a roll of 1 to 30 picks action 1, 31 to 50 action 2, and 51 to 60
            // action 3. A roll of 61 to 100 passes action 4's empty band and picks action 5. An
            // action id of 0 leaves csvAction null, so no action is taken.
            int roll = UnityEngine.Random.RandomRange(1, 101);

            if (roll <= csvAITemplate.ChanceOfAction1)
            {
                if (csvAITemplate.Action1 != 0)
                    csvAction = DataAiactionManager.Instance.GetDataByActionID(csvAITemplate.Action1);
            }
            else if (roll <= (csvAITemplate.ChanceOfAction1 + csvAITemplate.ChanceOfAction2))
            {
                if (csvAITemplate.Action2 != 0)
                    csvAction = DataAiactionManager.Instance.GetDataByActionID(csvAITemplate.Action2);
            }
            else if (roll <= (csvAITemplate.ChanceOfAction1 + csvAITemplate.ChanceOfAction2 + csvAITemplate.ChanceOfAction3))
            {
                if (csvAITemplate.Action3 != 0)
                    csvAction = DataAiactionManager.Instance.GetDataByActionID(csvAITemplate.Action3);
            }
            else if (roll <= (csvAITemplate.ChanceOfAction1 + csvAITemplate.ChanceOfAction2 + csvAITemplate.ChanceOfAction3 + csvAITemplate.ChanceOfAction4))
            {
                if (csvAITemplate.Action4 != 0)
                    csvAction = DataAiactionManager.Instance.GetDataByActionID(csvAITemplate.Action4);
            }
            else
            {
                if (csvAITemplate.Action5 != 0)
                    csvAction = DataAiactionManager.Instance.GetDataByActionID(csvAITemplate.Action5);
            }

            if (csvAction != null)
            {
                if (csvAction.ActionType == "UseSkill")
                {
                    // Determine a skill to use
                    m_curSkill = SkillManager.Instance.GetSkill(csvAction.Param1, csvAction.Param2);
                    if (m_curSkill == null)
                        return false;

                    if (!CheckCastSkill(m_curSkill))
                    {
                        bNextRound = true;
                        return false;
                    }

                    // Determine the wait before skill cast
                    m_fSkillWaitTime = csvAction.Param3 * 0.001f;

                    // Determine the position Monster should be in before casting skill
                    if (csvAction.Param4 == 0)
                    {
                        // Monster don't need to change his position
                        m_vDestPos = m_monster.Pos;
                    }
                    else if (csvAction.Param4 == 1)
                    {
                        float rangeMin = m_curSkill.Data.RangeMin;
                        float rangeMax = m_curSkill.Data.RangeMax;
                        // An inverted range collapses to RangeMin.
                        if (rangeMax < rangeMin)
                            rangeMax = rangeMin;
                        m_fCurrSkillRange = UnityEngine.Random.RandomRange(rangeMin, rangeMax);

                        float distance = Vector3.Distance(CurrentTarget.Pos, m_monster.Pos);

                        // Determine destination position
                        if (distance >= rangeMin && distance <= rangeMax)
                        {
                            m_vDestPos = m_monster.Pos;
                        }
                        else
                        {
                            // Reserves a slot so several monsters around one target spread out.
                            // Only the slot's x is scaled by the chosen range. For example, slot
                            // (-1, 0.5), range 3 and a target at (10, 0, 4) give a destination of
                            // (7, monster y, 4.5).
                            m_PosIndex = CurrentTarget.m_MonsterPosSet.FindNearestPoint(m_monster);
                            CurrentTarget.m_MonsterPosSet.SetUsePlace(m_monster);
                            m_vDestPos = CurrentTarget.Pos + new Vector3(CurrentTarget.m_MonsterPosSet.m_MonsterPos[m_PosIndex].x * m_fCurrSkillRange,                  //to let many monster are not on the same pos
                                0, CurrentTarget.m_MonsterPosSet.m_MonsterPos[m_PosIndex].y);

                            m_vDestPos.y = m_monster.Pos.y;
                            // The 0.1 threshold matches the arrival test in
                            // UpdateActionUseSkillState, so a destination this close counts as
                            // reached without moving.
                            if (Vector3.Distance(m_monster.Pos, m_vDestPos) > 0.1f)
                            {
                                m_monster.MoveTo(m_vDestPos);
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }

                    m_currActionState = ActionState.UseSkill;
                    return true;
                }
                else if (csvAction.ActionType == "Rest")
                {
                    // Param1 milliseconds are scaled by the Param2 bias ratio and turned into
                    // seconds; rest ends when m_elapsedTime reaches it.
                    m_fRestTime = csvAction.Param1 * Function.GetRatioByBias(csvAction.Param2) * 0.001f;
                    m_currActionState = ActionState.Rest;
                    return true;
                }
                else if (csvAction.ActionType == "Move")
                {
                    Vector3 offset = Vector3.zero;
                    // The move time both limits how long the move lasts and, in the random and
                    // away cases, sets the distance as time multiplied by MoveSpeed.
                    m_fMoveTime = csvAction.Param2 * Function.GetRatioByBias(csvAction.Param3) * 0.001f;

                    switch (csvAction.Param1)
                    {
                        case 1:     // Move randomly
                            float rad = UnityEngine.Random.RandomRange(0.0f, 2.0f * Mathf.PI);
                            offset = new Vector3(Mathf.Cos(rad), 0, Mathf.Sin(rad));
                            m_vDestPos = m_monster.Pos + offset * m_fMoveTime * m_monster.MoveSpeed;
                            break;

                        case 2:     // Move close to player
                            // Determine destination position
                            float factor = (100 - csvAction.Param4) / 100f;
                            factor = Mathf.Clamp(factor, 0, 1);

                            m_vDestPos = m_monster.Pos + (CurrentTarget.Pos - m_monster.Pos) * factor;

                            // When the monster is within 0.6 of the target, the computed
                            // destination is discarded and the action fails, sending the monster
                            // to Wait.
                            if( Vector3.Distance(CurrentTarget.Pos, m_monster.Pos) < 0.6f )
                            {
                                return false;   //already at target, return false directly. 
                            }
                            break;

                        case 3:     // Move away from player
                            // Determine offset
                            offset = (m_monster.Pos - CurrentTarget.Pos).normalized;

                            // Determine destination position
                            m_vDestPos = m_monster.Pos + offset * m_fMoveTime * m_monster.MoveSpeed;
                            break;

                        default:
                            return false;
                    }

                    // Keeps every move destination inside the current scene bounds on x and z.
                    m_vDestPos.x = Mathf.Clamp(m_vDestPos.x, SceneManager.Instance.CurrSceneMinX, SceneManager.Instance.CurrSceneMaxX);
                    m_vDestPos.z = Mathf.Clamp(m_vDestPos.z, SceneManager.Instance.CurrSceneMinZ, SceneManager.Instance.CurrSceneMaxZ);

                    if (Vector3.Distance(m_monster.Pos, m_vDestPos) > 0.1f)
                    {
                        m_monster.MoveTo(m_vDestPos);
                    }

                    m_currActionState = ActionState.Move;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A dead target ends the action without casting. Otherwise the monster only counts down
        /// the cast delay and casts once within 0.1 of m_vDestPos, stopping its move and turning
        /// toward the target first.
        /// </summary>
        void UpdateActionUseSkillState()
        {
            if (CurrentTarget != null && CurrentTarget.IsDead())
            {
                m_currActionState = ActionState.Complete;
                return;
            }
            // Arrived target position?
            if (Vector3.Distance(m_monster.Pos, m_vDestPos) <= .1f)
            {
                // Clear path
                if (m_monster.WorkMgr.IsWorking(WorkType.Move))
                {
                    m_monster.WorkMgr.StopWork(WorkType.Move);
                }

                // Stop and face to target
                m_monster.SetFaceDirection(CurrentTarget.Pos.x, m_monster.Pos.x);

                // Check skill wait time
                m_fSkillWaitTime = Mathf.Max(m_fSkillWaitTime - Time.deltaTime, 0f);
                if (m_fSkillWaitTime > 0)
                    return;

                // Use Skill
                m_monster.m_AttackActionFSM.SetAttackAction(m_curSkill.Data.Action, m_curSkill.Data.SkillID, m_curSkill.Data.Level);
                m_monster.m_AttackActionFSM.Start();
                m_currActionState = ActionState.Complete;
                m_fSkillPlayedTime = Time.time + m_monster.AnimationMgr.GetAnimationTime(m_curSkill.Data.Action);
            }
        }

        void UpdateActionRestState()
        {
            if (m_elapsedTime >= m_fRestTime)
            {
                m_currActionState = ActionState.Complete;
            }
        }

        /// <summary>
        /// The move ends on arrival within 0.1 or when m_fMoveTime has elapsed, whichever comes
        /// first.
        /// </summary>
        void UpdateActionMoveState()
        {
            // Arrived target position or timeout?
            if (Vector3.Distance(m_monster.Pos, m_vDestPos) <= .1f || m_elapsedTime >= m_fMoveTime)
                m_currActionState = ActionState.Complete;
        }

        /// <summary>
        /// Waits for the started attack to finish, then flags the work manager to judge idling and
        /// releases the slot before going to Wait.
        /// </summary>
        void UpdateActionCompleteState()
        {
            if (!IsAttackComplete() ) return;

			m_monster.WorkMgr.JudgeNeedIdle = true;

            if (CurrentTarget != null)
            {
                CurrentTarget.m_MonsterPosSet.ClearUsePlace(m_monster);
            }

            SwitchToWaitState();
        }

        /// <summary>
        /// Runs on every frame while dead, keeping the HP bar hidden and the slot released.
        /// </summary>
        void UpdateMonsterDeadState()
        {
            m_monster.ShowHp = false;

            if (CurrentTarget != null)
            {
                CurrentTarget.m_MonsterPosSet.ClearUsePlace(m_monster);
            }
        }

        /// <summary>
        /// Replaces any state except BeAbsorbed, including Born, TriggeredSkill and Dead; FSMUpdate
        /// puts a dead monster back into Dead on the same frame. The timer is not reset here, so
        /// ResistTime counts from the last reset rather than from the hit.
        /// </summary>
        public void SwitchToBeAttackedState()
        {
            if(m_currentState != FSMState.BeAbsorbed)
                m_currentState = FSMState.BeAttacked;
        }

        void UpdateMonsterBeAttackedState()
        {
            ShowMonsterHp();

            // ResistTime is in milliseconds; after it passes, the monster still waits for the
            // hit-reaction FSM to go idle before choosing a new action.
            if (m_elapsedTime < m_MonsterData.ResistTime * 0.001f)
                return;

            if (m_monster.m_BeAttackedActionFSM != null && m_monster.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
                return;

            SwitchToActionState();
        }

        /// <summary>
        /// Waits for any attack to finish and issues the MoveTo only once, guarded by m_HaveMoveto.
        /// Arrival is tested on the x-z plane within 0.1. On arrival the monster goes to Wait and
        /// the target is pinned to its current position.
        /// </summary>
        void UpdateMonsterDirectMoveState()
        {
            if (m_monster == null || m_monster.m_AttackActionFSM == null)
                return;

            if (!IsAttackComplete())
                return;

            if (!m_HaveMoveto)
            {
                m_monster.MoveTo(new Vector3(m_vDirectMoveTargetX, 0, m_vDirectMoveTargetZ));
                m_HaveMoveto = true;
            }
            if (CurrentTarget != null)
            {
                CurrentTarget.m_MonsterPosSet.ClearUsePlace(m_monster);
            }
            if (Vector3.Distance(new Vector3(m_monster.Pos.x, 0, m_monster.Pos.z), new Vector3(m_vDirectMoveTargetX, 0, m_vDirectMoveTargetZ)) <= .1f)
            {
                SwitchToWaitState();
                m_vDirectMoveTargetX = m_monster.Pos.x;
                m_vDirectMoveTargetZ = m_monster.Pos.z;
            }
        }

        /// <summary>
        /// The first check for a skill id always succeeds and records the time. Later checks
        /// succeed only once CDTime milliseconds have passed, and each success restarts the
        /// cooldown. For example, with CDTime 3000 and a last cast at 10.0, a check at 12.5 fails
        /// and one at 13.0 succeeds.
        /// </summary>
        public bool CheckCastSkill(Skill skill)
        {
            foreach (MonsterSkillInfo info in m_SkillList)
            {
                if (info.skillId == skill.Data.SkillID)
                {
                    if (Time.time - info.lastCastTime >= skill.Data.CDTime * 0.001f)
                    {
                        info.lastCastTime = Time.time;
                        return true;
                    }

                    return false;
                }
            }

            MonsterSkillInfo itemNew = new MonsterSkillInfo();
            itemNew.skillId = skill.Data.SkillID;
            itemNew.lastCastTime = Time.time;
            m_SkillList.Add(itemNew);
            return true;
        }
    }
}
