/*
 * Runs one skill attack for a character as a state machine driven by elapsed time. SetAttackAction
 * loads the action name, the skill record and the animation timing points. The overridden
 * Initialize restarts the clock, pushes the skill event and may launch a projectile. FSMUpdate
 * then moves the state from BeforeAttackAction to Attacking, then to AfterAttackAction, and back
 * to None. While attacking, weapon colliders are switched on, a hit freeze may pause the
 * animation, and a one-off area check pushes hit events to targets. On leaving Attacking, online
 * sessions report the gathered targets to the server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Logic;

namespace Game
{
    /// <summary>
    /// 通用攻击行为类，完成这次攻击要做的事情。
    /// </summary>
    public class AttackActionFSM : FSM
    {
        /// <summary>
        /// None is the resting state, and FSMUpdate's switch has no case for it, so an attack in
        /// None does nothing per frame.
        /// </summary>
        public enum FSMState
        {
            None,
            BeforeAttackAction,
            Attacking,
            AfterAttackAction,
            /// <summary>
            /// These aliases share None's value of 0, so testing for Idle or End is the same test
            /// as for None, and a switch cannot list them beside None as separate cases.
            /// </summary>
            IdleAction = None, Idle = None, Dullness = None, End = None, // other names of the resting state
        }

        /// <summary>
        /// Public because other characters' machines read it: an area hit on a player counts as
        /// delayed only while that player's own attack state is None.
        /// </summary>
        public FSMState m_currentState;
        public Skill m_currentSkill;

        private Character m_Attacker;
       
        /// <summary>
        /// Set outside this file and cleared on Initialize and on leaving Attacking; once true past
        /// the hit point, the animation is paused for FreezeTime.
        /// </summary>
        public bool m_bAttackFreeze;
        /// <summary>
        /// Filled once in the constructor with every transform tagged "WeaponCollider"; Reset
        /// empties it and nothing here refills it.
        /// </summary>
        private List<Transform> m_weapon = new List<Transform>();

        private string m_ActionName;
        private int m_SkillID;
        private int m_SkillLv;

        // 动作播放时间预估（单位：秒）
        private float StartAttackingTime;
        /// <summary>
        /// Like StartAttackingTime, these are animation points from AnimationMgr, measured against
        /// m_elapsedTime.
        /// </summary>
        private float EndAttackingTime;
        private float HitPointTime;
        /// <summary>
        /// Seconds since the periodic call flag was last raised, used only for CallEnemy skills.
        /// </summary>
        private float KeepCallSkillInterval = 0.0f;
        
        /// <summary>
        /// Skill ActionFreezeTime converted from milliseconds, e.g. 150 becomes 0.15 seconds.
        /// </summary>
        private float FreezeTime;
        /// <summary>
        /// True from the frame the animation is paused at the hit point until the attack leaves
        /// Attacking or is interrupted.
        /// </summary>
        private bool bFreezed = false;

        /// <summary>
        /// 技能动作是否已经完成
        /// </summary>
        public bool bActionFinished { get; set; }

        /// <summary>
        /// Armed by SetAttackAction and cleared after the first check, so the area hit runs at most
        /// once per SetAttackAction call.
        /// </summary>
        private bool bNeedRangeAttackingCheck = false; // 主动技能受攻击方法是否需要范围检测
        /// <summary>
        /// Reused buffer for the area query; it is cleared before each fill.
        /// </summary>
        private List<Character> m_InAttackRangeChrList = new List<Character>();

        /// <summary>
        /// Taken from FlyingWeaponManager in Initialize for Remote skills, and interrupted if the
        /// attack is cut before the hit point.
        /// </summary>
        public FlyingWeapon m_flyWeapon = null;
        /// <summary>
        /// Depth-first walk that tests the given transform itself before its children and appends
        /// matches without clearing the list, so callers clear it first.
        /// </summary>
        public static void SearchTag(Transform parent, string tagname, ref List<Transform> weapons)
        {
            if (parent.CompareTag(tagname))
            {
                weapons.Add(parent);
            }
            for (int i = 0; i < parent.childCount; i++)
            {
                SearchTag(parent.GetChild(i), tagname, ref weapons);
            }
        }
        /// <summary>
        /// Interrupt calls Interrupt on each entry and then empties the list; Initialize also
        /// empties it.
        /// </summary>
        public List<BombAction> m_BombActionList = new List<BombAction>();

        /// <summary>
        /// The attacker must already have its Object, because the weapon colliders are gathered
        /// from its transform here and only here.
        /// </summary>
        public AttackActionFSM(Character attacker)
        {
            m_Attacker = attacker;
            m_currentState = FSMState.None;
            m_weapon.Clear();
            m_bAttackFreeze = false;
            bActionFinished = false;
            SearchTag(attacker.Object.transform, "WeaponCollider", ref m_weapon);
        }

        /// <summary>
        /// Must run before Initialize and FSMUpdate, which read the skill and timings set here;
        /// m_currentSkill is dereferenced below, so GetSkill must return a skill.
        /// </summary>
        public void SetAttackAction(string actionname, int skillID, int skillLv)
        {
            m_ActionName = actionname;
            m_currentSkill = SkillManager.Instance.GetSkill(skillID, skillLv);
            m_SkillID = skillID;
            m_SkillLv = skillLv;
            StartAttackingTime = m_Attacker.AnimationMgr.GetStartAttackPoint(actionname);
            EndAttackingTime = m_Attacker.AnimationMgr.GetEndAttackPoint(actionname);
            HitPointTime = m_Attacker.AnimationMgr.GetHitPoint(actionname);
            FreezeTime = this.m_currentSkill.Data.ActionFreezeTime * 0.001f;

            // The area check needs both extents nonzero: AOERangeX 4 with AOERangeZ 0 gives no
            // check.
            bNeedRangeAttackingCheck = this.m_currentSkill.Data.AOERangeX != 0 && this.m_currentSkill.Data.AOERangeZ != 0;

            m_currentState = FSMState.None;
            m_bAttackFreeze = false;

            m_flyWeapon = null;
        }

        /// <summary>
        /// Leaves m_Attacker null and the weapon list empty, and SetAttackAction and every update
        /// step use m_Attacker, so this instance cannot run another attack afterwards.
        /// </summary>
        public void Reset()
        {
            m_currentState = FSMState.None;
            m_currentSkill = null;
            m_Attacker = null;
            m_bAttackFreeze = false;
            m_weapon.Clear();
            m_ActionName = null;
            m_SkillID = 0;
            m_SkillLv = 0;

            m_flyWeapon = null;

            StartAttackingTime = 0.0f;
            EndAttackingTime = 0.0f;
            HitPointTime = 0.0f;

            bNeedRangeAttackingCheck = false;

            KeepCallSkillInterval = 0.0f;

            m_BombActionList.Clear();
            ResetElapsedTime();
        }

        /// <summary>
        /// 中断当前技能。
        /// </summary>
        public void Interrupt()
        {
            // The projectile is stopped only for Remote skills cut before HitPointTime.
            if (m_currentSkill != null &&
                m_currentSkill.Data.SkillType == (byte)client.data.SkillType.Remote &&
                m_elapsedTime < HitPointTime &&
                m_flyWeapon != null)
            {
                m_flyWeapon.Interrupt();
            }

            // Setting None first makes the next FSMUpdate skip all phase work.
            m_currentState = FSMState.None;
            if ( null != m_Attacker && null != m_Attacker.AnimationMgr)
            {
                //清除技能特效
                m_Attacker.RemoveSkillEffect();

                //重置动画播放速度
                m_Attacker.AnimationMgr.SetAnimationSpeed(m_ActionName, 1.0f);

                foreach (Transform weaponObject in m_weapon)
                {
                    // Unity reports destroyed objects as null, so this skips colliders whose
                    // objects were destroyed.
                    if (weaponObject != null && weaponObject.gameObject != null)
                    {
                        weaponObject.gameObject.SetActive(false);
                    }
                }
                // Bomb actions are interrupted and cleared only inside this block, so they are
                // kept when the attacker or its AnimationMgr is null.
                m_Attacker.ForceAttackComplete();

                foreach (BombAction action in m_BombActionList)
                {
                    action.Interrupt();
                }
                m_BombActionList.Clear();
            }
            
            // Cleared whatever the attacker's state, so the next attack cannot start frozen;
            // m_bAttackFreeze is left for Initialize to clear.
            bActionFinished = false;
            bFreezed = false;
        }
        /// <summary>
        /// Restarts the clock at zero in BeforeAttackAction and stamps the attacker's AttackTime,
        /// which area hits later copy onto their targets.
        /// </summary>
        protected override void Initialize()
        {
            m_currentState = FSMState.BeforeAttackAction;
            ResetElapsedTime();
            m_bAttackFreeze = false;

            m_Attacker.AttackTime = Time.time;
            m_Attacker.m_bEndSettlementKeepCall = false;
            KeepCallSkillInterval = 0.0f;

            m_BombActionList.Clear();

            // 角色技能特效在PlayerAction::Update设置
            if (m_currentSkill == null)
            {
                // With no skill the clocks and flags are still reset, but no event is pushed and
                // no server message is sent.
                return;
            }

            SkillEvent ev = new SkillEvent();
            ev.Skill = m_currentSkill;
            if (m_currentSkill.Data.SkillType == (byte)client.data.SkillType.CallEnemy) // 召唤敌人
            {
                ev.Type = SkillEvent.SkillEventType.CallAction;
                // Call skills target the attacker's own ground position, as (x, z).
                ev.TargetPos = new Vector2(m_Attacker.Pos.x, m_Attacker.Pos.z);
            }
            else if (m_currentSkill.Data.SkillType == (byte)client.data.SkillType.Remote) // 远程技能
            {
                ev.Type = SkillEvent.SkillEventType.Reply;
                float dis = m_currentSkill.Data.BulletDistance;
                // Target is BulletDistance ahead on the ground plane: attacker at x 2, z 3 facing
                // (1,0,0) with distance 5 gives (7, 3).
                ev.TargetPos = new Vector2(m_Attacker.Pos.x + m_Attacker.Object.transform.forward.x * dis, m_Attacker.Pos.z + m_Attacker.Object.transform.forward.z * dis);

                m_flyWeapon = FlyingWeaponManager.GetOneWeaponObject();
                m_flyWeapon.SetWeaponSize(new Vector3(m_currentSkill.Data.BulletRadius, m_currentSkill.Data.BulletHitInterval, m_currentSkill.Data.BulletHitInterval));
                m_flyWeapon.m_bPassBody = !m_currentSkill.Data.BulletPenetrate;
                m_flyWeapon.m_Attacker = m_Attacker;
                // BulletDirection scales the attacker's forward vector, so its sign and size set
                // the projectile's direction vector.
                m_flyWeapon.m_FlyingDirection.direction = m_Attacker.Object.transform.forward * m_currentSkill.Data.BulletDirection;
                m_flyWeapon.m_bFaceRight = m_Attacker.m_bfaceRight;
                m_flyWeapon.m_Range = dis;
                m_flyWeapon.m_Speed = m_currentSkill.Data.BulletSpeed;
               
                m_flyWeapon.m_fShotPos = m_currentSkill.Data.ShotPos;
                m_flyWeapon.m_AttachedSkill = m_currentSkill;
                m_flyWeapon.SetUseWeapon();
            }
            else
            {
                ev.Type = SkillEvent.SkillEventType.Reply;
                ev.TargetPos = new Vector2(m_Attacker.Pos.x, m_Attacker.Pos.z);
            }

            // The skill info is set on the attacker before the event is pushed.
            m_Attacker.SetSkillInfo(m_currentSkill);

            ev.TargetId = 0;
            m_Attacker.PushEvent(ev);
            // Only roles notify the server, and only outside a single-player instance; non-normal
            // skills always report, and normal attacks report only with a full team or in an
            // arena.
            if ( m_Attacker.IsRole() )
            {
                if (!Logic.Ectype.Instance.m_bSingleEctype)
                {
                    // 如果是玩家（不是多人副本中本地的镜像玩家）在释放技能的时候通知GameServer
                    if ( !m_currentSkill.Data.IsNormal ||
                        Team.Instnace.Full || 
                        Logic.OnlineArena.Instance.m_bInOnlineArena || 
                        Logic.GuildBattleArena.Instance.m_bInGuildBattleArena)
                    {
                        client.protocol.PtcC2GReq_UseSkill useskill = new client.protocol.PtcC2GReq_UseSkill();
                        useskill.m_wskillID = (ushort)m_currentSkill.Data.SkillID;
                        useskill.m_dwuseTime = (uint)LogicManager.Instance.SyncSystemTime;
                        // Direction byte is 1 when facing right, otherwise 0.
                        useskill.m_btskillIDir = m_Attacker.m_bfaceRight ? (byte)1 : (byte)(0);
                        MsgManager.Instance.ProcessClientSkillDamageMsgBuffer(useskill);
                    }
                }

                // The role's cooldown starts whether or not a message was sent.
                RoleSkill.Instance.SetRoleSkillLeftCD(m_SkillID);
            }
        }

        /// <summary>
        /// The phase handlers run before deltaTime is added, so each transition compares against
        /// time summed up to the previous frame; on the first frame m_elapsedTime is 0.
        /// </summary>
        protected override void FSMUpdate()
        {
            switch (m_currentState)
            {
                case FSMState.BeforeAttackAction:
                    UpdateBeforeAttackState();
                    break;
                case FSMState.Attacking:
                    UpdateAttackingState();
                    break;
                case FSMState.AfterAttackAction:
                    UpdateAfterAttackState();
                    break;
            }
            m_elapsedTime += Time.deltaTime;
            // For CallEnemy skills, with CallInterval 500 the flag is raised once the counter
            // passes 0.5 seconds; the counter then restarts at 0 and drops any excess.
            if (m_currentState != FSMState.None &&
                m_currentSkill.Data.SkillType == (byte)client.data.SkillType.CallEnemy ) // 持续召唤技能
            {
                KeepCallSkillInterval += Time.deltaTime;
                if ( KeepCallSkillInterval > m_currentSkill.Data.CallInterval * 0.001f )
                {
                    m_Attacker.m_bEndSettlementKeepCall = true;
                    KeepCallSkillInterval = 0.0f;
                }
            }
        }

        /// <summary>
        /// With StartAttackingTime 0 the switch to Attacking happens on the first update.
        /// </summary>
        void UpdateBeforeAttackState()
        {
            if (m_elapsedTime >= StartAttackingTime)
            {
                m_currentState = FSMState.Attacking;
            }
        }

        /// <summary>
        /// Has a frozen and an unfrozen branch; freezing shifts the hit-point restore and the end
        /// of the phase by FreezeTime: hit point 0.4, end 0.8 and freeze 0.15 give speed restored
        /// after 0.55 and exit after 0.95.
        /// </summary>
        void UpdateAttackingState()
        {
            if ( bFreezed ) 
            {
                // Runs every frame past the shifted hit point, setting speed 1 again each time.
                if ( m_elapsedTime > HitPointTime +FreezeTime )
                    m_Attacker.AnimationMgr.SetAnimationSpeed(m_ActionName,1.0f);
                if (m_elapsedTime > EndAttackingTime + FreezeTime)
                {
                    m_currentState = FSMState.AfterAttackAction;
                    m_Attacker.NotifyAfterAttack();
                    foreach (Transform weaponObject in m_weapon )
                    {
                        weaponObject.gameObject.SetActive(false);
                    }
                    m_bAttackFreeze = false;
                    bFreezed = false;
                    // Online only, for AnAttack skills with gathered targets: sends the targets
                    // and the current seed count, then bumps the count and reseeds, e.g. seed 7
                    // and new count 3 give 307.
                    if (!Logic.Ectype.Instance.m_bSingleEctype)  
                    {
                        if (m_currentSkill.Data.SkillType == (byte)client.data.SkillType.AnAttack)
                        {
                            if ( m_Attacker.m_SkillDamage.m_oVectargetID.Count > 0 )
                            {
                                if (m_Attacker.IsMonster())
                                {
                                    client.protocol.PtcC2GReq_MonsterUseSkill skilldamage = new client.protocol.PtcC2GReq_MonsterUseSkill();
                                    skilldamage.m_wskillID = (ushort)m_currentSkill.Data.SkillID;
                                    skilldamage.m_btskillILv = (byte)m_currentSkill.Data.Level;
                                    skilldamage.m_dwMonsterID = m_Attacker.Id;
                                    // The target list is copied because the original is cleared
                                    // below once the message is queued.
                                    skilldamage.m_oVectargetID = new List<uint>(m_Attacker.m_SkillDamage.m_oVectargetID.ToArray());
                                    skilldamage.m_wseedCount = (ushort)m_Attacker.m_AttackCountNormal;
                                    MsgManager.Instance.ProcessClientSkillDamageMsgBuffer(skilldamage);
                                }
                                else
                                {
                                    client.protocol.PtcC2GReq_SkillDamage skilldamage = new client.protocol.PtcC2GReq_SkillDamage();
                                    skilldamage.m_wskillID = m_Attacker.m_SkillDamage.m_wskillID;
                                    skilldamage.m_wseedCount = (ushort)m_Attacker.m_AttackCountNormal;
                                    skilldamage.m_oVectargetID = new List<uint>(m_Attacker.m_SkillDamage.m_oVectargetID.ToArray());
                                    MsgManager.Instance.ProcessClientSkillDamageMsgBuffer(skilldamage);
                                }
                                
                                m_Attacker.m_AttackCountNormal++;
                                m_Attacker.m_AttackRandomNormal.ReSetRandom(m_Attacker.m_AttackRandomSeed + m_Attacker.m_AttackCountNormal * 100);

                                m_Attacker.m_SkillDamage.m_wskillID = 0;
                                m_Attacker.m_SkillDamage.m_oVectargetID.Clear();
                            }
                        }
                    }
                    // Returning skips the weapon enabling at the end, so the colliders just
                    // switched off stay off.
                    return;
                }
            }
            else
            {
                // The unfrozen exit uses >= while the frozen one uses a strict >.
                if (m_elapsedTime >= EndAttackingTime)
                {
                    m_currentState = FSMState.AfterAttackAction;
                    m_Attacker.NotifyAfterAttack();
                    foreach (Transform weaponObject in m_weapon)
                    {
                        weaponObject.gameObject.SetActive(false);
                    }
                    m_bAttackFreeze = false;
                    bFreezed = false;	// 结束后解冻
                    if (!Logic.Ectype.Instance.m_bSingleEctype)  
                    {
                        if (m_currentSkill.Data.SkillType == (byte)client.data.SkillType.AnAttack)
                        {
                            if ( m_Attacker.m_SkillDamage.m_oVectargetID.Count > 0 )
                            {
                                if (m_Attacker.IsMonster())
                                {
                                    client.protocol.PtcC2GReq_MonsterUseSkill skilldamage = new client.protocol.PtcC2GReq_MonsterUseSkill();
                                    skilldamage.m_wskillID = (ushort)m_currentSkill.Data.SkillID;
                                    skilldamage.m_btskillILv = (byte)m_currentSkill.Data.Level;
                                    skilldamage.m_dwMonsterID = m_Attacker.Id;
                                    skilldamage.m_oVectargetID = new List<uint>(m_Attacker.m_SkillDamage.m_oVectargetID.ToArray());
                                    skilldamage.m_wseedCount = (ushort)m_Attacker.m_AttackCountNormal;
                                    MsgManager.Instance.ProcessClientSkillDamageMsgBuffer(skilldamage);
                                }
                                else
                                {
                                    client.protocol.PtcC2GReq_SkillDamage skilldamage = new client.protocol.PtcC2GReq_SkillDamage();
                                    skilldamage.m_wskillID = m_Attacker.m_SkillDamage.m_wskillID;
                                    skilldamage.m_wseedCount = (ushort)m_Attacker.m_AttackCountNormal;
                                    skilldamage.m_oVectargetID = new List<uint>(m_Attacker.m_SkillDamage.m_oVectargetID.ToArray());
                                    MsgManager.Instance.ProcessClientSkillDamageMsgBuffer(skilldamage);
                                }
                                m_Attacker.m_AttackCountNormal++;
                                m_Attacker.m_AttackRandomNormal.ReSetRandom(m_Attacker.m_AttackRandomSeed + m_Attacker.m_AttackCountNormal * 100);

                                m_Attacker.m_SkillDamage.m_wskillID = 0;
                                m_Attacker.m_SkillDamage.m_oVectargetID.Clear();
                            }
                        }
                    }

                    return;
                }

                // Runs before the area check, so freezing and the area hit can begin on the same
                // frame.
                if (m_bAttackFreeze && m_elapsedTime > HitPointTime)
                {
                    bFreezed = true;
                    m_Attacker.AnimationMgr.SetAnimationSpeed(m_ActionName, 0.0f);
                }

                // The area box is centred AOEDistance along x in the facing direction, with half
                // extents, so AOERangeX 4 reaches 2 either side.
                if (bNeedRangeAttackingCheck && m_elapsedTime > HitPointTime)//判断AOE攻击范围
                {
                    m_InAttackRangeChrList.Clear();
                    if (m_Attacker.m_bfaceRight == true)
                    {
                        Vector3 rangePos = m_Attacker.Object.transform.position;
                        rangePos.x = rangePos.x + m_currentSkill.Data.AOEDistance;
                        CharacterManager.Instance.GetCharacterByRange(rangePos, m_currentSkill.Data.AOERangeX * 0.5f, m_currentSkill.Data.AOERangeZ * 0.5f, ref m_InAttackRangeChrList);
                    }
                    else
                    {
                        Vector3 rangePos = m_Attacker.Object.transform.position;
                        rangePos.x = rangePos.x - m_currentSkill.Data.AOEDistance;
                        CharacterManager.Instance.GetCharacterByRange(rangePos, m_currentSkill.Data.AOERangeX * 0.5f, m_currentSkill.Data.AOERangeZ * 0.5f, ref m_InAttackRangeChrList);
                    }

                    foreach (Character chr in m_InAttackRangeChrList)
                    {
                        // Damage pairs are monster and player, role and player mirror, and player
                        // against player in either arena.
                        if (chr != m_Attacker)
                        {
                            //怪物可以攻击玩家
                            //玩家可以攻击怪物
                            if (((OnlineArena.Instance.m_bInOnlineArena) && (chr.IsPlayer()) && (m_Attacker.IsPlayer())) ||
                                (GuildBattleArena.Instance.m_bInGuildBattleArena && chr.IsPlayer() && m_Attacker.IsPlayer()) ||
                                (m_Attacker.IsMonster() && chr.IsPlayer()) ||
                                (chr.IsMonster() && m_Attacker.IsPlayer()) ||
                                (chr.IsRole() && m_Attacker.IsPlayerMirror()) ||
                                (chr.IsPlayerMirror() && m_Attacker.IsRole()))
                            {
                                // Non-player targets always get a delayed hit; a player only does
                                // when its own attack state is None.
                                bool isBeDelay = true;
                                if (chr.IsPlayer())
                                {
                                    isBeDelay = chr.m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.None;
                                }

                                if (!chr.IsDead() && !m_Attacker.IsDead() && chr.m_BeAttackedActionFSM.CanBeAttack(m_Attacker, m_currentSkill))
                                {

                                    BeAttackedEvent ev = new BeAttackedEvent();
                                    ev.AttackId = m_Attacker.Id;
                                    chr.m_BeAttackedActionFSM.m_AttackTime = m_Attacker.AttackTime;
                                    ev.Skill = m_currentSkill;
                                    // Reads the hit point of the attacker's current action through
                                    // the attacker's own attack machine.
                                    ev.HitPoint = m_Attacker.m_AttackActionFSM.GetHitPoint(m_Attacker.m_AttackActionFSM.GetActionName());
                                    ev.BeDelay = isBeDelay;                                    
                                    chr.PushEvent(ev);
                                }
                            }
                        }
                    }

                    bNeedRangeAttackingCheck = false;
                }
            }

            /*武器之类在远攻的时候不打开碰撞检测*/
            if (m_currentSkill.Data.SkillType != (byte)client.data.SkillType.Remote)
            {
                // Colliders are switched on every frame spent in Attacking, including frozen
                // frames, and off again when the phase ends.
                foreach (Transform weaponObject in m_weapon)
                {
                    weaponObject.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Waits for the action animation to stop; if CanNotActionTime is nonzero it restarts the
        /// clock and then waits until elapsed time passes that value before completing.
        /// </summary>
        void UpdateAfterAttackState()
        {
            if (bActionFinished)
            {
                if (m_elapsedTime > m_currentSkill.Data.CanNotActionTime )
                {
                    m_currentState = FSMState.None;
                    m_Attacker.NotifyAttackComplete(m_currentSkill);
                    bActionFinished = false;
                }
                return;
            }

            // 技能动作播放完成
            if (!m_Attacker.AnimationMgr.IsPlaying(m_ActionName))
            {
                // With CanNotActionTime 0 the attack completes on the frame the animation stops.
                if (m_currentSkill.Data.CanNotActionTime == 0)
                {
                    m_currentState = FSMState.None;
                    m_Attacker.NotifyAttackComplete(m_currentSkill);
                    return;
                }
                bActionFinished = true;
                ResetElapsedTime();
            }
        }

        public string GetActionName()
        {
            return m_ActionName;
        }

        /// <summary>
        /// Queries AnimationMgr for any action name rather than returning the cached HitPointTime.
        /// </summary>
        public float GetHitPoint(string actionname)
        {
            return m_Attacker.AnimationMgr.GetHitPoint(actionname);
        }
    }
}
