/*
 * Drives how a character reacts to being hit, one step per FSMUpdate call. SetBeAttackedAction
 * stores the attacker, skill and timings. Initialize tints the target red and takes a push
 * direction from the attacker's facing. The update then runs a freeze, an optional knock-down or
 * launch, a fall and a return to idle, until the state is None again. Knock-back offsets come from
 * frame tables in BeAttackedCurve, indexed by elapsed seconds times 60, with CurveType choosing
 * the table. GroundHeight is kept across hits, so a target struck again in mid-air still falls
 * toward the height it left from, and the two CanBeAttack overloads decide beforehand whether a
 * hit counts at all.
 */
using UnityEngine;

namespace Game
{
    public class BeAttackedActionFSM : FSM
    {
        /// <summary>
        /// States follow the order the update handlers pick them: BeAttackedAction hands straight
        /// to DelayedAction, which branches to the flying, dropping or ReturnToReady states, and
        /// None means no reaction is running.
        /// </summary>
        public enum FSMState
        {
            None,
            BeAttackedAction,   // 被攻击
            DelayedAction,      // 攻击动作中
            ReturnToReady,      // 返回初始化
            FlyingInTheGround,  // 击倒地面
            FlyingInTheAir,     // 击飞
            DropInTheAir,       // 从空中掉下来
            DeadInTheAir,       // 尸体坠落
            ClimbingUp,         // 攀爬状态
        };

        /// <summary>
        /// Public so other code can read it; SetBeAttackedAction and Reset set it to None, and
        /// Initialize sets it to BeAttackedAction.
        /// </summary>
        public FSMState m_currentState;

        // 被击配置
        private const float BeAttackedCurveTime1 = 0.3334f;
        /// <summary>
        /// These are limits in seconds, compared with m_elapsedTime. BeAttackedCurveTime1 ends the
        /// ground knock-down, this one ends the straight launch curves (CurveType 3 to 5), and the
        /// next ends the backward launch curves (6 to 8).
        /// </summary>
        private const float BeAttackedCurveTime2 = 1.0002f;
        private const float BeAttackedCurveTime3 = 0.75014997f;
        /// <summary>
        /// Sentinel meaning no ground height is recorded. FlyInTheAir tests GroundHeight against
        /// it, so any real ground height must lie above -1000.
        /// </summary>
        private const float InvalidateHeight = -1000f;
        /// <summary>
        /// Used both as a per-frame move (times Time.deltaTime) and to turn a height into DriftTime
        /// seconds; a drop of 3 units takes 3 / 7.5 = 0.4 seconds.
        /// </summary>
        private const float DropSpeedY = 7.5f;                      // 下落速度

        /// <summary>
        /// Looked up by CsvId only for monsters and null for everyone else, which makes mass
        /// default to 1 in DelayedAction.
        /// </summary>
        private DataMonster              m_MonsterData;             // 怪物数据        
        private Skill                    m_AttackSkill;             // 攻击该角色的技能    
        private Character                m_Attacker;                // 攻击自己的人
        private Character                m_BeAttacker;              // 被攻击的人
        private string                   m_AttackActionName;        // 自己现在播放的受击动作（可能是死亡动作，空中被击后自由落体动作，站立动作）
        private string                   m_HurtActionName;          // 攻击该角色的技能对应的被击动作
        private float                    m_BeAttackedResistTime;    // 受击抵抗时间（包含后摇动作）
        private float                    m_BeAttackedAnimTime;      // 受击动作时间（仅上半身动作）
        /// <summary>
        /// Compared with attacker.AttackTime in the skill overload of CanBeAttack; this class only
        /// reads it.
        /// </summary>
        public  float                    m_AttackTime;              // 是否能被攻击判断3
        private Transform                m_shadowTrans;             // 阴影transform
        private bool                     m_bIdlePlayed;             // ReturnToReadyState状态已经进行动作切换
        /// <summary>
        /// Reset only in Initialize and not by ResetElapsedTime, so it counts from the start of the
        /// whole reaction, not from the current state.
        /// </summary>
        private float                    m_AnimPlayingTime;         // 被攻击动作播放的时间
        /// <summary>
        /// Holds the FreezeTime passed to SetBeAttackedAction; DelayedAction waits until
        /// m_elapsedTime passes it.
        /// </summary>
        private float                    StartReturnToReadyTime;    // 被击冻帧时间
        /// <summary>
        /// Only x is set, to +1 or -1; every curve offset is subtracted along this vector.
        /// </summary>
        public  Vector3                  BeAttackedDir;             // 受击方向

        // 自定义受击方向
        // 人物受击
        private int     CurveType                    = -1;         // 被击类型
        /// <summary>
        /// Position captured when a knock-down, launch or fall starts; the curve tables give
        /// offsets from it.
        /// </summary>
        private Vector3 BackupPos                    = Vector3.zero;
        /// <summary>
        /// Height the target was first launched from. It stays at InvalidateHeight until a launch,
        /// survives further hits while airborne, and is cleared on entering ReturnToReady or by
        /// Reset.
        /// </summary>
        private float   GroundHeight                 = InvalidateHeight;
        private float   SkillCallInterval;
        /// <summary>
        /// Extra seconds of falling added to the launch timings when the target was relaunched
        /// above GroundHeight; zero means the launch started at ground level.
        /// </summary>
        private float   DriftTime;                   

        /// <summary>
        /// Binds the instance to one target. The shadow child may be missing, and every shadow
        /// update checks for null.
        /// </summary>
        public BeAttackedActionFSM(Character target)
        {
            m_BeAttacker = target;
            m_currentState = FSMState.None;

            // initialize monster data.
            if (target.IsMonster())
            {
                m_MonsterData = DataMonsterManager.Instance.GetDataByMonsterID(target.CsvId);
            }
            else
            {
                m_MonsterData = null;
            }

            m_shadowTrans = target.Object.transform.FindChild("shadow");
        }

        /// <summary>
        /// Arms a new reaction and sets the state to None, which Initialize later replaces.
        /// FreezeTime becomes the wait in DelayedAction, AnimTime the moment idle starts, and
        /// ResistTime the end of ReturnToReady. GroundHeight and DriftTime are left alone, so a hit
        /// on an airborne target continues from the recorded ground.
        /// </summary>
        public void SetBeAttackedAction(Character attacker, string actionname, Skill attackskill, float ResistTime, float FreezeTime, float AnimTime)
        {
            m_Attacker = attacker;
            m_AttackActionName = actionname;
            m_HurtActionName = attackskill.Data.TargetAction;
            m_currentState = FSMState.None;
            m_AttackSkill = attackskill;
            m_BeAttackedResistTime = ResistTime;
            StartReturnToReadyTime = FreezeTime;
            CurveType = -1;
            m_BeAttackedAnimTime = AnimTime;
        }

        /// <summary>
        /// Returns the instance to an unarmed state. This also drops the target and monster data,
        /// which only the constructor assigns.
        /// </summary>
        public void Reset()
        {
            m_currentState = FSMState.None;
            GroundHeight = InvalidateHeight;
            BackupPos = Vector3.zero;
            DriftTime = 0;
            m_Attacker = null;
            m_BeAttacker = null;
            m_AttackActionName = null;
            m_HurtActionName = null;
            m_BeAttackedResistTime = 0;
            m_MonsterData = null;
            m_AttackSkill = null;
            CurveType = -1;

            ResetElapsedTime();
        }

        /// <summary>
        /// Checks in order that the target object is active, both inputs are present, a monster is
        /// not spawning, and the target is not mid-way through an invincible skill. Then it decides
        /// by skill type: ST_BeAttacked always passes. Flying weapon, melee and bomb pass unless
        /// m_AttackTime equals the attacker's AttackTime. Every other type is refused.
        /// </summary>
        public bool CanBeAttack(Character attacker, Skill skillData)
        {
            // An inactive object blocks the hit; a null target or object does not stop here and
            // falls through to the later checks.
            if (m_BeAttacker != null && m_BeAttacker.Object != null && m_BeAttacker.Object.activeSelf == false)
            {
                return false;
            }

            if (attacker == null || skillData == null)
            {
                return false;
            }

            if (m_BeAttacker.IsMonster())
            {
                Monster monster = m_BeAttacker as Monster;

                // A monster still in its Born state cannot be hit, whether MonsterFSM or BossFSM
                // drives it.
                if (monster.m_MonsterFSM != null && monster.m_MonsterFSM.m_currentState == MonsterFSM.FSMState.Born)
                {
                    return false;
                }

                if (monster.m_BossFSM != null && monster.m_BossFSM.CurrentState == BossFSM.FSMState.Born)
                {
                    return false;
                }
            }

            // Invincibility counts only while the target's own attack FSM is running, with a
            // current skill flagged Invincible.
            if (m_BeAttacker.m_AttackActionFSM != null &&
                m_BeAttacker.m_AttackActionFSM.m_currentState != AttackActionFSM.FSMState.None && 
                m_BeAttacker.m_AttackActionFSM.m_currentSkill != null &&
                m_BeAttacker.m_AttackActionFSM.m_currentSkill.Data.Invincible)
            {
                return false;
            }

            if (skillData.Data.SkillType == (int)Skill.SkillType.ST_BeAttacked)
            {
                return true;
            }
            else if (skillData.Data.SkillType == (int)Skill.SkillType.ST_FlyingWeapon ||
                     skillData.Data.SkillType == (int)Skill.SkillType.ST_Melee ||
                     skillData.Data.SkillType == (int)Skill.SkillType.ST_Bomb)
            {
                // Equal values block a second hit carrying the same AttackTime.
                if (m_AttackTime == attacker.AttackTime)
                {
                    return false;    
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Same gates as the skill overload, except the skill-type and AttackTime checks.
        /// </summary>
        public bool CanBeAttack(Character attacker, FlyingWeapon weapon)
        {
            if (m_BeAttacker != null && m_BeAttacker.Object != null && m_BeAttacker.Object.activeSelf == false)
            {
                return false;
            }

            if (attacker == null || weapon == null)
            {
                return false;
            }

            if (m_BeAttacker.IsMonster())
            {
                Monster monster = m_BeAttacker as Monster;

                if (monster.m_MonsterFSM != null && monster.m_MonsterFSM.m_currentState == MonsterFSM.FSMState.Born)
                {
                    return false;
                }

                if (monster.m_BossFSM != null && monster.m_BossFSM.CurrentState == BossFSM.FSMState.Born)
                {
                    return false;
                }
            }

            if (m_BeAttacker.m_AttackActionFSM != null &&
                m_BeAttacker.m_AttackActionFSM.m_currentState != AttackActionFSM.FSMState.None && 
                m_BeAttacker.m_AttackActionFSM.m_currentSkill != null &&
                m_BeAttacker.m_AttackActionFSM.m_currentSkill.Data.Invincible)
            {
                return false;
            }

            // The final decision for a projectile belongs to the weapon itself.
            return weapon.CanBeAttacked(m_BeAttacker);
        }

        // FSM initialization
        protected override void Initialize()
        {
            // Starts the reaction. Timers restart, and every mesh material is tinted red until
            // DelayedAction or DeadInTheAir restores SkinColor.
            m_currentState = FSMState.BeAttackedAction;
            ResetElapsedTime();

            foreach (Material material in m_BeAttacker.m_MeshMaterials)
            {
                material.color = Color.red;
            }
            
            SkillCallInterval          = 0;
            m_AnimPlayingTime          = 0;
            m_bIdlePlayed              = false;
            // An attacker facing right gives x = 1 and one facing left gives -1; since the curves
            // subtract this vector, a positive table value moves the target toward -x when the
            // attacker faces right.
            BeAttackedDir.x            = m_Attacker.m_bfaceRight == true ? 1 : -1;
            BeAttackedDir.y            = 0;
            BeAttackedDir.z            = 0;
            m_BeAttacker.WorkMgr.JudgeNeedIdle = true;
        }

        // FSM logic
        protected override void FSMUpdate()
        {
            // The handler runs before the timers advance, so a handler sees m_elapsedTime of 0 on
            // its first frame after ResetElapsedTime.
            switch (m_currentState)
            {
                case  FSMState.BeAttackedAction:
                        UpdateBeAttackedState();
                        break;

                 case  FSMState.DelayedAction:
                        UpdateDelayedActionState();
                        break;

                case   FSMState.ReturnToReady:
                        UpdateReturnToReadyState();
                        break;

                case   FSMState.FlyingInTheGround:
                        UpdateFlyingInTheGroundState();
                        break;

                case   FSMState.FlyingInTheAir:
                        UpdateFlyingInTheAirState();
                        break;

                case  FSMState.ClimbingUp:
                        UpdateClimbingUpState();
                        break;

                case  FSMState.DeadInTheAir:
                        UpdateDeadInTheAir();
                        break;

                case  FSMState.DropInTheAir:
                        UpdateDropInTheAir();
                        break;
            }

            m_elapsedTime              += Time.deltaTime;
            SkillCallInterval          += Time.deltaTime;            
            m_AnimPlayingTime          += Time.deltaTime;

            // A target that dies while above the scene surface switches to a straight fall from
            // whatever state it is in, unless no reaction is active or it is already falling dead.
            // For example, 1.5 units above the surface gives DriftTime 0.2 seconds.
            if (m_currentState != FSMState.None &&
                m_currentState != FSMState.DeadInTheAir &&
                m_BeAttacker.IsDead() &&
                m_BeAttacker.Pos.y > SceneManager.Instance.m_currSurfaceHeight)
            {
                BackupPos = m_BeAttacker.Object.transform.position;
                DriftTime = System.Math.Max(0, (BackupPos.y - SceneManager.Instance.m_currSurfaceHeight) / DropSpeedY);
                m_currentState  = FSMState.DeadInTheAir;
                ResetElapsedTime();
            }
        }

        /// <summary>
        /// m_elapsedTime is not reset on this hand-over, so the freeze in DelayedAction counts from
        /// Initialize.
        /// </summary>
        private void UpdateBeAttackedState()
        {
            m_currentState = FSMState.DelayedAction;
        }

        // 攻击动作
        private void UpdateDelayedActionState()
        {
            // During the freeze the target keeps its place; only an airborne target hit by a skill
            // with IsTargetActionAirShake is shaken vertically.
            if (m_elapsedTime <= StartReturnToReadyTime)
            {
                // 空中被敲动作编写
                if (m_AttackSkill.Data.IsTargetActionAirShake == true && FlyInTheAir() == true)
                {
                    // Frame index at 60 per second, clamped to the table's frame count; after 0.1
                    // seconds the index is 6.
                    int curIndex     = (int)Mathf.Clamp(m_elapsedTime * 60.0f, 0.0f, BeAttackedCurve.FrameNum_Shake);
                    float offset     = BeAttackedCurve.m_BeAttackedShake[curIndex];
                    // The offset is added to the stored Pos rather than to the transform, so each
                    // frame shakes around the same point instead of drifting.
                    m_BeAttacker.Object.transform.position = new Vector3(m_BeAttacker.Pos.x, m_BeAttacker.Pos.y + offset, m_BeAttacker.Pos.z);
                }

                return;
            }
            
            // 被击角色恢复皮肤颜色
            foreach (Material material in m_BeAttacker.m_MeshMaterials)
            {
                material.color = m_BeAttacker.SkinColor;
            }

            // RateNum is a percentage chance of knock-back. For players it is the skill's
            // TargetCurveRateP times ResistBackFlyRate, and m_BeDevil forces it to 0. For monsters
            // it is TargetCurveRateM times ResistBack over 100, so 50 and 80 give 40. Any other
            // target keeps 0.
            float RateNum     = 0;
            if (m_BeAttacker.IsPlayer() == true || m_BeAttacker.IsPlayerMirror() == true)
            {
                RateNum     = m_AttackSkill.Data.TargetCurveRateP * (m_BeAttacker as Player).ResistBackFlyRate;
                RateNum     *= ((m_BeAttacker as Player).m_BeDevil == true ? 0 : 1);
            }
            else
            {
                if (m_MonsterData != null)
                {
                    Monster monsterTarget = m_BeAttacker as Monster;
                    if (monsterTarget != null)
                    {
                        RateNum     = m_AttackSkill.Data.TargetCurveRateM * monsterTarget.ResistBack * 0.01f;
                    }
                }
            }

            // Non-monsters count as mass 1, and a monster with mass 0 is never knocked back.
            int MassNum  = m_MonsterData == null ? 1 : m_MonsterData.Mass;
            // Random.Range with int bounds returns 0 to 99, so a RateNum of 40 succeeds 40 times
            // in 100 and 100 or more always succeeds. A skill CurveType of 0 also disables
            // knock-back.
            if (Random.Range(0, 100) < RateNum && m_AttackSkill.Data.CurveType != 0 && MassNum != 0)
            {
                // The skill's CurveModify scales mass, which is truncated and then clamped to
                // 1..3. Mass 2 with modify 1.6 gives 3, and mass 1 with modify 0.5 gives 0, which
                // is raised to 1.
                MassNum   = (int)(MassNum * m_AttackSkill.Data.CurveModify);
                MassNum   = Mathf.Clamp(MassNum, 1, 3);                
                switch (m_AttackSkill.Data.CurveType)
                {
                    // Heavier results pick lower indices: MassNum 1, 2, 3 give CurveType 2, 1, 0,
                    // which select m_BeAttackedBack_3, _2 and _1.
                    case 1:  // 击倒back
                             CurveType                    = 3 - MassNum;
                             BackupPos = m_BeAttacker.Object.transform.position;                            
                             m_currentState = FSMState.FlyingInTheGround;
                             ResetElapsedTime();
                            break;

                    // Straight launch, with CurveType 5, 4 or 3 for MassNum 1, 2, 3.
                    case 2:  // 击飞up
                             CurveType = 6 - MassNum;
                             BackupPos = m_BeAttacker.Object.transform.position;
                             // The first launch records the ground and needs no drift. A relaunch
                             // above it turns the height into frames of constant fall by dividing
                             // by the curve's per-frame offset, then into seconds with 0.01667
                             // (1/60). For example, 1 unit of height with an offset of 0.05 gives
                             // 20 frames, about 0.33 seconds.
                             if (GroundHeight == InvalidateHeight)
                             {
                                GroundHeight = BackupPos.y;
                                DriftTime                 = 0;
                            }
                             else
                             {
                                switch (CurveType)
                                {
                                    case 3: DriftTime  = System.Math.Max(0, (BackupPos.y - GroundHeight) / BeAttackedCurve.BeAttackedUp_1Offset * 0.01667f); break;
                                    case 4: DriftTime  = System.Math.Max(0, (BackupPos.y - GroundHeight) / BeAttackedCurve.BeAttackedUp_2Offset * 0.01667f); break;
                                    case 5: DriftTime  = System.Math.Max(0, (BackupPos.y - GroundHeight) / BeAttackedCurve.BeAttackedUp_3Offset * 0.01667f); break;
                                }
                             }

                            m_currentState = FSMState.FlyingInTheAir;
                            ResetElapsedTime();                            
                            break;

                    // Backward launch, with CurveType 8, 7 or 6, using the same drift rule on the
                    // y part of the UpBack offsets.
                    case 3:  // 击飞back
                             CurveType = 9 - MassNum;
                             BackupPos = m_BeAttacker.Object.transform.position;
                             if (GroundHeight == InvalidateHeight)
                             {
                                 GroundHeight = BackupPos.y;
                                 DriftTime = 0;
                             }
                             else
                             {
                                switch (CurveType)
                                {
                                    case  6: DriftTime  = System.Math.Max(0, (BackupPos.y - GroundHeight) / BeAttackedCurve.BeAttackedUpBack_1Offset.y * 0.01667f); break;
                                    case  7: DriftTime  = System.Math.Max(0, (BackupPos.y - GroundHeight) / BeAttackedCurve.BeAttackedUpBack_2Offset.y * 0.01667f); break;
                                    case  8: DriftTime  = System.Math.Max(0, (BackupPos.y - GroundHeight) / BeAttackedCurve.BeAttackedUpBack_3Offset.y * 0.01667f); break;
                                }
                             }

                            m_currentState = FSMState.FlyingInTheAir;
                            ResetElapsedTime();                            
                            break;
                }
                
                // 尸体死亡后自由落体运动
                if (m_BeAttacker.IsDead() == true && GroundHeight != InvalidateHeight)
                {
                    BackupPos = m_BeAttacker.Object.transform.position;
                    DriftTime = System.Math.Max(0, (BackupPos.y - GroundHeight) / DropSpeedY);
                    m_currentState = FSMState.DeadInTheAir;
                    ResetElapsedTime();
                }                
            }
            else
            {
                // 从空中自由落体
                if (GroundHeight != InvalidateHeight)
                {
                    // Airborne without a knock-back: the target falls at DropSpeedY from its
                    // current height and recovers once DropInTheAir lands.
                    BackupPos = m_BeAttacker.Object.transform.position;
                    DriftTime = System.Math.Max(0, (BackupPos.y - GroundHeight) / DropSpeedY);
                    m_BeAttacker.AnimationMgr.SetAnimationSpeed(m_HurtActionName, 1.0f);
                    m_currentState = FSMState.DropInTheAir;
                    ResetElapsedTime();
                    return;
                }

                // On the ground with no knock-back, the target goes straight to recovery.
                m_BeAttacker.AnimationMgr.SetAnimationSpeed(m_HurtActionName, 1.0f);
                m_currentState = FSMState.ReturnToReady;                
                ResetElapsedTime();                
            }            
        }

        // 从被击状态返回ready状态
        private void UpdateReturnToReadyState()
        {
            // Reaching recovery means the target is grounded, so the next launch records a fresh
            // ground height.
            GroundHeight = InvalidateHeight;

            // Idle replaces the hurt animation once the time since the hit passes
            // m_BeAttackedAnimTime. The state ends only after idle has started and m_elapsedTime,
            // reset on entering this state, passes m_BeAttackedResistTime.
            if (m_bIdlePlayed == false && m_AnimPlayingTime > m_BeAttackedAnimTime)
            {
                m_bIdlePlayed = true;
                m_BeAttacker.AnimationMgr.StopAnimation(m_AttackSkill.Data.TargetAction);
                m_BeAttacker.AnimationMgr.PlayAnimation(AnimationManager.AnimationType.Idle, AnimationManager.AnimationPriority.Lowest, WrapMode.Loop, false);        
            }
            
            if (m_bIdlePlayed == true && m_elapsedTime > m_BeAttackedResistTime)
            {
                m_currentState = FSMState.None;
            }            
        }

        // 被击倒地运动状态(被击方向有所限制)
        private void UpdateFlyingInTheGroundState()
        {
            // Pushes the target along -BeAttackedDir by the chosen table for BeAttackedCurveTime1
            // seconds, then recovers.
            Vector3 Pos = Vector3.zero;

            if (m_elapsedTime > BeAttackedCurveTime1)
            {
                m_BeAttacker.AnimationMgr.SetAnimationSpeed(m_HurtActionName, 1.0f);
                m_currentState = FSMState.ReturnToReady;
                ResetElapsedTime();
                return;
            }

            int CurveIndex = (int)Mathf.Clamp(m_elapsedTime * 60.0f, 0.0f, BeAttackedCurve.FrameNum1);
            switch (CurveType)
            {
                case 0 : Pos = BackupPos -  BeAttackedDir * BeAttackedCurve.m_BeAttackedBack_1[CurveIndex]; break;
                case 1 : Pos = BackupPos -  BeAttackedDir * BeAttackedCurve.m_BeAttackedBack_2[CurveIndex]; break;
                case 2 : Pos = BackupPos -  BeAttackedDir * BeAttackedCurve.m_BeAttackedBack_3[CurveIndex]; break;
            }
            // When the new point is not on a walkable linked grid cell, the horizontal move is
            // dropped and only the curve's y is applied.
            if (Pathfinder.Instance.CanWalkLinkedGrid(Pos.x, Pos.z) == true)
            {
                m_BeAttacker.Object.transform.position = Pos;
            }
            else
            {
                Pos.x   = m_BeAttacker.Object.transform.position.x;
                Pos.z   = m_BeAttacker.Object.transform.position.z;
                m_BeAttacker.Object.transform.position = Pos;
            }                        
            // Pos is synced with the transform after every move, since other steps such as the air
            // shake read Pos.
            m_BeAttacker.Pos = m_BeAttacker.Object.transform.position;
        }        

        // 被击后有一定高度再下落
        private void UpdateFlyingInTheAirState()
        {
            // CurveType 3 to 5 use the straight tables and BeAttackedCurveTime2; 6 to 8 use the
            // backward tables and BeAttackedCurveTime3. BreakTime is the table frame where the
            // drift phase is inserted.
            float RateTime      = 0;
            float BreakTime     = 0;
            float FrameNum      = 0;
            Vector3 Pos         = Vector3.zero;

            switch (CurveType)
            {
                case 3 : RateTime = BeAttackedCurveTime2; BreakTime = BeAttackedCurve.BeAttackedUp_1BreakFrame;      FrameNum = BeAttackedCurve.FrameNum2; break;
                case 4 : RateTime = BeAttackedCurveTime2; BreakTime = BeAttackedCurve.BeAttackedUp_2BreakFrame;      FrameNum = BeAttackedCurve.FrameNum2; break;
                case 5 : RateTime = BeAttackedCurveTime2; BreakTime = BeAttackedCurve.BeAttackedUp_3BreakFrame;      FrameNum = BeAttackedCurve.FrameNum2; break;
                case 6 : RateTime = BeAttackedCurveTime3; BreakTime = BeAttackedCurve.BeAttackedUpBack_1BreakFrame;  FrameNum = BeAttackedCurve.FrameNum3; break;
                case 7 : RateTime = BeAttackedCurveTime3; BreakTime = BeAttackedCurve.BeAttackedUpBack_2BreakFrame;  FrameNum = BeAttackedCurve.FrameNum3; break;
                case 8 : RateTime = BeAttackedCurveTime3; BreakTime = BeAttackedCurve.BeAttackedUpBack_3BreakFrame;  FrameNum = BeAttackedCurve.FrameNum3; break;
            }

            // Relaunched above ground: the curve is split at BreakTime and DriftTime seconds of
            // constant fall are inserted. With BreakTime 20 and DriftTime 0.3, the curve runs to
            // about 0.33 s, the constant fall to about 0.63 s, and the rest of the curve after
            // that, ending at RateTime + DriftTime.
            if (DriftTime != 0) // 此时在空中
            {
                if (m_elapsedTime > RateTime + DriftTime)
                {
                    m_BeAttacker.AnimationMgr.SetAnimationSpeed(m_HurtActionName, 1.0f);
                    m_currentState = FSMState.ReturnToReady;
                    ResetElapsedTime();
                    return;
                }
                else if (m_elapsedTime > BreakTime * 0.01667f + DriftTime)
                {
                    // The index is shifted back by DriftTime so the curve resumes at BreakTime.
                    // The height above GroundHeight is subtracted so the curve ends on the
                    // recorded ground rather than the relaunch height.
                    int CurveIndex = (int)Mathf.Clamp((m_elapsedTime - DriftTime) * 60.0f, 0.0f, FrameNum);
                    switch (CurveType)
                    {
                        case 3 : Pos = BackupPos + Vector3.up * (BeAttackedCurve.m_BeAttackedUp_1[CurveIndex].y      - (BackupPos.y - GroundHeight)) - BeAttackedDir * BeAttackedCurve.m_BeAttackedUp_1[CurveIndex].z; break;
                        case 4 : Pos = BackupPos + Vector3.up * (BeAttackedCurve.m_BeAttackedUp_2[CurveIndex].y      - (BackupPos.y - GroundHeight)) - BeAttackedDir * BeAttackedCurve.m_BeAttackedUp_2[CurveIndex].z; break;
                        case 5 : Pos = BackupPos + Vector3.up * (BeAttackedCurve.m_BeAttackedUp_3[CurveIndex].y      - (BackupPos.y - GroundHeight)) - BeAttackedDir * BeAttackedCurve.m_BeAttackedUp_3[CurveIndex].z; break;
                        case 6 : Pos = BackupPos + Vector3.up * (BeAttackedCurve.m_BeAttackedUpBack_1[CurveIndex].y - (BackupPos.y - GroundHeight)) - BeAttackedDir * BeAttackedCurve.m_BeAttackedUpBack_1[CurveIndex].z; break;
                        case 7 : Pos = BackupPos + Vector3.up * (BeAttackedCurve.m_BeAttackedUpBack_2[CurveIndex].y - (BackupPos.y - GroundHeight)) - BeAttackedDir * BeAttackedCurve.m_BeAttackedUpBack_2[CurveIndex].z; break;
                        case 8 : Pos = BackupPos + Vector3.up * (BeAttackedCurve.m_BeAttackedUpBack_3[CurveIndex].y - (BackupPos.y - GroundHeight)) - BeAttackedDir * BeAttackedCurve.m_BeAttackedUpBack_3[CurveIndex].z; break;
                    }
                    if (Pathfinder.Instance.CanWalkLinkedGrid(Pos.x, Pos.z) == true)
                    {
                        m_BeAttacker.Object.transform.position = Pos;
                    }
                    else
                    {
                        Pos.x   = m_BeAttacker.Object.transform.position.x;
                        Pos.z   = m_BeAttacker.Object.transform.position.z;
                        m_BeAttacker.Object.transform.position = Pos;
                    } 
                    m_BeAttacker.Pos = m_BeAttacker.Object.transform.position;
                    if (m_shadowTrans != null)
                    {
                        // The shadow stays at GroundHeight under the target while it is in the
                        // air.
                        m_shadowTrans.position = new Vector3(m_BeAttacker.Pos.x, GroundHeight, m_BeAttacker.Pos.z);
                    }
                    return;
                }
                else if (m_elapsedTime > BreakTime * 0.01667f)
                {
                    switch (CurveType)
                    {
                        // Constant fall per frame, scaled by Time.deltaTime * 60 so it matches the
                        // per-frame offset at any frame rate. The backward curves also move along
                        // x by the offset's z, against BeAttackedDir.
                        case 3 : Pos = m_BeAttacker.Object.transform.position + Vector3.down * BeAttackedCurve.BeAttackedUp_1Offset * Time.deltaTime * 60.0f; break;
                        case 4 : Pos = m_BeAttacker.Object.transform.position + Vector3.down * BeAttackedCurve.BeAttackedUp_2Offset * Time.deltaTime * 60.0f; break;
                        case 5 : Pos = m_BeAttacker.Object.transform.position + Vector3.down * BeAttackedCurve.BeAttackedUp_3Offset * Time.deltaTime * 60.0f; break;

                        case 6 : Pos = m_BeAttacker.Object.transform.position + new Vector3(-BeAttackedDir.x * BeAttackedCurve.BeAttackedUpBack_1Offset.z, - BeAttackedCurve.BeAttackedUpBack_1Offset.y, 0) * Time.deltaTime * 60.0f; break;
                        case 7 : Pos = m_BeAttacker.Object.transform.position + new Vector3(-BeAttackedDir.x * BeAttackedCurve.BeAttackedUpBack_2Offset.z, - BeAttackedCurve.BeAttackedUpBack_2Offset.y, 0) * Time.deltaTime * 60.0f; break;
                        case 8 : Pos = m_BeAttacker.Object.transform.position + new Vector3(-BeAttackedDir.x * BeAttackedCurve.BeAttackedUpBack_3Offset.z, - BeAttackedCurve.BeAttackedUpBack_3Offset.y, 0) * Time.deltaTime * 60.0f; break;
                    }
                    if (Pathfinder.Instance.CanWalkLinkedGrid(Pos.x, Pos.z) == true)
                    {
                        m_BeAttacker.Object.transform.position = Pos;
                    }
                    else
                    {
                        Pos.x   = m_BeAttacker.Object.transform.position.x;
                        Pos.z   = m_BeAttacker.Object.transform.position.z;
                        m_BeAttacker.Object.transform.position = Pos;
                    }    
                    m_BeAttacker.Pos = m_BeAttacker.Object.transform.position;
                    if (m_shadowTrans != null)
                    {
                        m_shadowTrans.position = new Vector3(m_BeAttacker.Pos.x, GroundHeight, m_BeAttacker.Pos.z);   
                    }
                    return;
                }
                else
                {
                    // Before BreakTime the curve plays unshifted from BackupPos.
                    int CurveIndex = (int)Mathf.Clamp(m_elapsedTime * 60.0f, 0.0f, FrameNum);
                    switch (CurveType)
                    {
							case 3 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUp_1[CurveIndex].y      - BeAttackedDir * BeAttackedCurve.m_BeAttackedUp_1[CurveIndex].z; break;
							case 4 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUp_2[CurveIndex].y      - BeAttackedDir * BeAttackedCurve.m_BeAttackedUp_2[CurveIndex].z; break;
							case 5 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUp_3[CurveIndex].y      - BeAttackedDir * BeAttackedCurve.m_BeAttackedUp_3[CurveIndex].z; break;
							case 6 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUpBack_1[CurveIndex].y - BeAttackedDir * BeAttackedCurve.m_BeAttackedUpBack_1[CurveIndex].z; break;
							case 7 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUpBack_2[CurveIndex].y - BeAttackedDir * BeAttackedCurve.m_BeAttackedUpBack_2[CurveIndex].z; break;
							case 8 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUpBack_3[CurveIndex].y - BeAttackedDir * BeAttackedCurve.m_BeAttackedUpBack_3[CurveIndex].z; break;		
                    }
                    if (Pathfinder.Instance.CanWalkLinkedGrid(Pos.x, Pos.z) == true)
                    {
                        m_BeAttacker.Object.transform.position = Pos;
                    }
                    else
                    {
                        Pos.x   = m_BeAttacker.Object.transform.position.x;
                        Pos.z   = m_BeAttacker.Object.transform.position.z;
                        m_BeAttacker.Object.transform.position = Pos;
                    }
                    m_BeAttacker.Pos = m_BeAttacker.Object.transform.position;
                    if (m_shadowTrans != null)
                    {
                        m_shadowTrans.position = new Vector3(m_BeAttacker.Pos.x, GroundHeight, m_BeAttacker.Pos.z);
                    }
                    return;
                }
            }
            else
            {
                // Launched from ground level: the whole curve plays once, and the target recovers
                // after RateTime.
                if (m_elapsedTime > RateTime)
                {
                    m_BeAttacker.AnimationMgr.SetAnimationSpeed(m_HurtActionName, 1.0f);
                    m_currentState = FSMState.ReturnToReady;
                    ResetElapsedTime();
                    return;
                }

                int CurveIndex = (int)Mathf.Clamp(m_elapsedTime * 60.0f, 0.0f, FrameNum);
                switch (CurveType)
                {
                    case 3 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUp_1[CurveIndex].y      - BeAttackedDir * BeAttackedCurve.m_BeAttackedUp_1[CurveIndex].z; break;
                    case 4 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUp_2[CurveIndex].y      - BeAttackedDir * BeAttackedCurve.m_BeAttackedUp_2[CurveIndex].z; break;
                    case 5 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUp_3[CurveIndex].y      - BeAttackedDir * BeAttackedCurve.m_BeAttackedUp_3[CurveIndex].z; break;
                    case 6 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUpBack_1[CurveIndex].y - BeAttackedDir * BeAttackedCurve.m_BeAttackedUpBack_1[CurveIndex].z; break;
                    case 7 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUpBack_2[CurveIndex].y - BeAttackedDir * BeAttackedCurve.m_BeAttackedUpBack_2[CurveIndex].z; break;
                    case 8 : Pos = BackupPos + Vector3.up * BeAttackedCurve.m_BeAttackedUpBack_3[CurveIndex].y - BeAttackedDir * BeAttackedCurve.m_BeAttackedUpBack_3[CurveIndex].z; break;
                }
                if (Pathfinder.Instance.CanWalkLinkedGrid(Pos.x, Pos.z) == true)
                {
                    m_BeAttacker.Object.transform.position = Pos;
                }
                else
                {
                    Pos.x   = m_BeAttacker.Object.transform.position.x;
                    Pos.z   = m_BeAttacker.Object.transform.position.z;
                    m_BeAttacker.Object.transform.position = Pos;
                }
                m_BeAttacker.Pos = m_BeAttacker.Object.transform.position;
                if (m_shadowTrans != null)
                {
                    m_shadowTrans.position = new Vector3(m_BeAttacker.Pos.x, GroundHeight, m_BeAttacker.Pos.z);
                }                
            }            
        }

        private void UpdateClimbingUpState()
        {

        }      
        
        // 死亡后坠落
        private void UpdateDeadInTheAir()
        {
            // 被击角色恢复皮肤颜色
            foreach (Material material in m_BeAttacker.m_MeshMaterials)
            {
                material.color = m_BeAttacker.SkinColor;
            }

            // Falls at DropSpeedY until DriftTime has passed, then snaps to the scene surface
            // height and ends the reaction with None. With DriftTime 0 nothing moves on the first
            // update, and the snap follows on the next.
            if (DriftTime >= 0 && m_elapsedTime > DriftTime)
            {
                m_BeAttacker.Object.transform.position = new Vector3(m_BeAttacker.Object.transform.position.x, SceneManager.Instance.m_currSurfaceHeight, m_BeAttacker.Object.transform.position.z);
                m_BeAttacker.Pos = m_BeAttacker.Object.transform.position;
                m_currentState = FSMState.None;
            }
            else if (DriftTime > 0 && m_elapsedTime <= DriftTime)
            {
                m_BeAttacker.Object.transform.position = new Vector3(m_BeAttacker.Object.transform.position.x, m_BeAttacker.Object.transform.position.y - DropSpeedY * Time.deltaTime, m_BeAttacker.Object.transform.position.z);
                m_BeAttacker.Pos = m_BeAttacker.Object.transform.position;
            }
        }

        // 从空中往下掉
        private void UpdateDropInTheAir()
        {
            // Same fall as DeadInTheAir, but it lands into ReturnToReady for normal recovery, on
            // the scene surface height rather than GroundHeight.
            if (DriftTime >= 0 && m_elapsedTime > DriftTime)
            {
                m_BeAttacker.Object.transform.position = new Vector3(m_BeAttacker.Object.transform.position.x, SceneManager.Instance.m_currSurfaceHeight, m_BeAttacker.Object.transform.position.z);
                m_BeAttacker.Pos = m_BeAttacker.Object.transform.position;
                m_currentState = FSMState.ReturnToReady;
                ResetElapsedTime();
            }
            else if (DriftTime > 0 && m_elapsedTime <= DriftTime)
            {
                m_BeAttacker.Object.transform.position = new Vector3(m_BeAttacker.Object.transform.position.x, m_BeAttacker.Object.transform.position.y - DropSpeedY * Time.deltaTime, m_BeAttacker.Object.transform.position.z);
                m_BeAttacker.Pos = m_BeAttacker.Object.transform.position;
            }           
        }

        // 判断是否在空中
        public bool FlyInTheAir()
        {
            // True only between a launch recording GroundHeight and the next ReturnToReady or
            // Reset.
            return GroundHeight > InvalidateHeight;
        }

    }
}
