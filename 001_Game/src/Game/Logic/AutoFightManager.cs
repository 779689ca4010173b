/*
 * Runs automatic combat as a single shared state machine that does its work on each call to
 * Update. Start only begins when the button may show and the VIP level allows it; it then records
 * the player's id in the role list and sets the state to CheckActionMode. On every Update, death
 * or an active hit reaction overrides the current state, and then the handler for the current
 * state runs. CheckActionMode sends control to dialogue stepping, to walking toward the waypoint
 * object, or to target search. AttackTargetMode picks a target, a skill and a place to stand,
 * walks there and casts, then AfterAttackMode waits for the attack to finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game.UI;
using UnityEngine;

namespace Game.Logic
{
    /// <summary>
    /// Holds only the visibility flag; the CanShowAutoFight setter replaces the whole object on
    /// every assignment.
    /// </summary>
    class AutoFightButtonInfo
    {
        public bool CanShowButton = false;        
    }

    /// <summary>
    /// The constructor is private and the instance is static readonly, so every caller shares these
    /// fields; state lasts across maps until Stop, Reset or ResetForChangeMap changes it.
    /// </summary>
    class EctypeFightAssistant
    {
        /// <summary>
        /// Only Stop sets None, and Update returns early before the switch once m_bStart is false,
        /// so no handler runs for None.
        /// </summary>
        public enum FSMState
        {
            None,        // 没有打开自动逻辑
            CheckActionMode,
            WayPointMode,       // 传送点逻辑
            StoryMode,          // 剧情逻辑
            AttackTargetMode,   // 寻找目标并设置移动坐标
            AfterAttackMode,    // 攻击指令已过状态              
            BeAttackedMode,     // 受到攻击状态
            DeadMode,
        }

        private Character m_BeAttacker = null;              // 攻击目标       
        private bool m_bFocusTarget = false;                // 是否已经聚焦目标，当前一直战斗攻击到目标死亡
        /// <summary>
        /// GetAttackSkill tries these slots in this order and keeps the first usable one, so slot 4
        /// is tried first and slot 0 last.
        /// </summary>
        public int[] m_SkillIndex = new int[] { 4, 2, 3, 1, 0 }; // 普通攻击由最后一个技能循环开始   
        public FSMState m_currentState = FSMState.CheckActionMode;        
        /// <summary>
        /// Target point for MoveTo, written by the waypoint branch of UpdateCheckActionMode and by
        /// GetTargetAttackPos.
        /// </summary>
        Vector3 m_vDestPos = Vector3.zero;          
        Skill m_curSkill = null;                    // 当前释放的技能        
        public bool m_bStart = false;                     // 是否开始了自动任务
        /// <summary>
        /// Position seen on the previous update, compared with the current one to tell whether the
        /// player has stopped making progress.
        /// </summary>
        Vector3 m_vLastPos = Vector3.zero;
        /// <summary>
        /// Sentinel for m_vLastPos meaning no previous position has been recorded yet, so the stuck
        /// check cannot fire on the first update after a new target.
        /// </summary>
        Vector3 m_InvalidatePos = new Vector3(10000, 0, 0);
        /// <summary>
        /// Zero means the dialogue timer has not started; UpdateCheckActionMode sets it back to
        /// zero on each pass.
        /// </summary>
        private float m_fStoryStartTime = 0;         

        // 自动战斗角色ID       
        public List<uint> m_AutoFightRoleList = new List<uint>();
        /// <summary>
        /// Button state lives here; only the CanShowAutoFight setter writes it.
        /// </summary>
        AutoFightButtonInfo m_AutoFightButtonInfo = new AutoFightButtonInfo();

        private EctypeFightAssistant()
        {
        }

        static readonly EctypeFightAssistant m_Instance = new EctypeFightAssistant();
        public static EctypeFightAssistant Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// The getter returns false inside a world boss, guild boss, offline arena, online arena or
        /// guild battle arena, whatever the stored flag says.
        /// </summary>
        public bool CanShowAutoFight
        {
            get
            {
                if (WorldBossManager.Instance.m_bInWorldBoss
                    || GuildBossManager.Instance.m_bInGuildBoss
                    || OfflineArena.Instance.m_bInOfflineArena
                    || OnlineArena.Instance.m_bInOnlineArena
                    || GuildBattleArena.Instance.m_bInGuildBattleArena)
                { 
                    return false;
                }
                return m_AutoFightButtonInfo.CanShowButton;
            }
            set 
            {
                m_AutoFightButtonInfo = new AutoFightButtonInfo();
                m_AutoFightButtonInfo.CanShowButton = value;
                DlgMe.singleton.SetAutoButtonState();
                // Setting true with a qualifying VIP level (checked silently) arms NeedCheck, so
                // Update can restart the loop once the map finishes loading.
                if (value && CheckVipAutoFight(false))
                {
                    NeedCheck = true;
                }
            }
        }

        /*     FSM     */
        public bool CheckVipAutoFight(bool bShowInfo)
        {
            // Returns true when the VIP row for the player's current level has AntoBattle set.
            // Otherwise, if bShowInfo is true, it finds a VIP row that has AntoBattle and shows
            // that row's level in the localized limit message.
            DataVip vipdata = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv);
            if (vipdata != null && vipdata.AntoBattle)
            {
                return true;
            }
            if (bShowInfo)
            {
                DataVip noteVipData = DataVipManager.Instance.GetDataByAntoBattle(true);
                if (noteVipData != null)
                {
                    DlgFlyText.singleton.AddSystemInfo(String.Format(LocalString.Instance.Get("Ectype_AutoFight_VipLimit"), noteVipData.Level));
                }
            }
            return false;
        }

        public void Start()
        {
            // Visibility is checked before the VIP check, so the VIP message never shows while the
            // button is hidden.
            if (!CanShowAutoFight)
            {
                return;
            }
            if (!CheckVipAutoFight(true))
            {
                return;
            }
            m_bStart = true;
            m_currentState = FSMState.CheckActionMode;
            m_BeAttacker = null;
            m_bFocusTarget = false;
            DlgJoyStick1.singleton.NotifyAutoFight();
            // Update sets this flag again on every active pass; this sets it at once.
            PlayerRole.Instance.JoyStickMoveFindTarget = true;
            SetRoleAutoFight();
        }

        /// <summary>
        /// The id is added only if it is missing, so the list never holds duplicates and the single
        /// Remove in CancelRoleAutoFight clears it.
        /// </summary>
        public void SetRoleAutoFight()
        {
            if (!m_AutoFightRoleList.Contains(PlayerRole.Instance.Id))
            {
                m_AutoFightRoleList.Add(PlayerRole.Instance.Id);
            }
        }

        public void CancelRoleAutoFight()
        {
            m_AutoFightRoleList.Remove(PlayerRole.Instance.Id);
        }

        public bool CanRoleAutoFight()
        {
            return m_AutoFightRoleList.Contains(PlayerRole.Instance.Id);
        }
        
        public void Stop()
        {
            // State, destination map and movement are reset only while the loop runs, but the
            // target and focus are cleared on every call.
            if (m_bStart)
            {
                m_bStart = false;                
                m_currentState = FSMState.None;      
                PlayerRole.Instance.m_DstMapId = 0;
                if (PlayerRole.Instance.WorkMgr != null
                    && PlayerRole.Instance.IsMoving())
                {
                    // Moving to the player's own position ends the walk in progress.
                    PlayerRole.Instance.MoveTo(PlayerRole.Instance.Pos);
                }
            }
            m_BeAttacker = null;
            m_bFocusTarget = false;
        }

        public void Stop1()
        {
            // After Stop1 the player's id is gone from the role list, so the NeedCheck branch of
            // Update will not restart the loop.
            Stop();
            //这个函数是用于玩家关闭自动战斗按钮时 或者 战场结束的时候重置数据
            DlgJoyStick1.singleton.NotifyCancelAutoFight();
            CancelRoleAutoFight();
        }

        public void ResetForChangeMap()
        {
            // A map change keeps the loop running but drops the target and starts again from
            // CheckActionMode.
            if (m_bStart)
            {
                m_BeAttacker = null;
                m_bFocusTarget = false;
                m_currentState = FSMState.CheckActionMode;
            }
        }

        public void Reset()
        {
            Stop();
            // The setter refreshes the button; NeedCheck is cleared afterwards, because the setter
            // can only set it to true.
            CanShowAutoFight = false;
            NeedCheck = false;            
        }

        /// <summary>
        /// Set when the button becomes visible with a qualifying VIP level; it restarts the loop
        /// after loading, but only if the player's id is still in the role list.
        /// </summary>
        bool NeedCheck = false;
        public void Update()
        {
            if (!m_bStart)
            {
                /// 用户可能会在DlgDoor界面退出战场，但此时在加载界面，故需要检测，切地图结束后再开启自动战斗
                if (NeedCheck)
                {
                    // Waits until the loading dialog is hidden before Start, so the restart
                    // happens on the new map.
                    if (!DlgMapLoading.singleton.GetVisible)
                    {
                        if (m_AutoFightRoleList.Contains(PlayerRole.Instance.Id))
                        {
                            Start();
                            DlgMe.singleton.SetAutoButtonState();
                            NeedCheck = false;
                        }
                    }
                }
                return;
            }
            PlayerRole.Instance.JoyStickMoveFindTarget = true;
            // Hit reaction is checked after death, so if both hold, BeAttackedMode wins for this
            // update.
            if (PlayerRole.Instance.IsDead())
            {
                m_currentState = FSMState.DeadMode;
            }
            if (PlayerRole.Instance.m_BeAttackedActionFSM != null
               && PlayerRole.Instance.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
            {
                m_currentState = FSMState.BeAttackedMode;
            }
            switch (m_currentState)
            {
                case FSMState.CheckActionMode:
                    UpdateCheckActionMode();
                    break;
                case FSMState.WayPointMode:
                    UpdateWayPointMode();
                    break;
                case FSMState.StoryMode:
                    UpdateStoryMode();
                    break;
                case FSMState.AttackTargetMode:
                    UpdateAttackTargetMode();
                    break;
                case FSMState.AfterAttackMode:
                    UpdateAfterAttackMode();
                    break;
                case FSMState.BeAttackedMode:
                    UpdateBeAttackedMode();
                    break;
                case FSMState.DeadMode:
                    UpdateDeadMode();
                    break;
            }
        }

        public void UpdateCheckActionMode()
        {           
            // While the loading dialog is visible, the state stays unchanged and is checked again
            // next update.
            if (DlgMapLoading.singleton.GetVisible)
            {
                return;
            }
            m_fStoryStartTime = 0;
            // An open NPC dialogue comes before both the waypoint and fighting.
            if (DlgNpcTalk.singleton.IsVisible())
            {
                m_currentState = FSMState.StoryMode;
                m_BeAttacker = null;            
                return;
            }
            // An active scene object with this name is walked to before any monster is fought.
            GameObject waypoint = GameObject.Find("chuansongdian");                           
            if (waypoint != null && waypoint.activeSelf)
            {                
                m_currentState = FSMState.WayPointMode;
                m_vLastPos = PlayerRole.Instance.Pos;

                // Takes x and z from the waypoint but keeps the player's own height.
                m_vDestPos = new Vector3(waypoint.transform.position.x, PlayerRole.Instance.Pos.y, waypoint.transform.position.z);
                PlayerRole.Instance.SetFaceDirection(m_vDestPos.x, PlayerRole.Instance.Pos.x);
                PlayerRole.Instance.MoveTo(m_vDestPos);
                m_BeAttacker = null;                
            }
            else
            {
                // Resets the stuck-check history before target search begins.
                m_vLastPos = m_InvalidatePos;
                m_currentState = FSMState.AttackTargetMode;
            }
        }

        public void UpdateBeAttackedMode()
        {
            // The state holds until the hit-reaction state machine is missing or back at None;
            // then the target is dropped and chosen again.
            if (PlayerRole.Instance.m_BeAttackedActionFSM != null
                       && PlayerRole.Instance.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.None)
            {
                return;
            }
            m_currentState = FSMState.CheckActionMode;
            m_BeAttacker = null;
            m_bFocusTarget = false;
        }

        public void UpdateDeadMode()
        {
            // Nothing happens while the player is dead; after revival the target is dropped and
            // the state goes back to CheckActionMode.
            if (PlayerRole.Instance.IsDead())
            {
                return;
            }
            m_currentState = FSMState.CheckActionMode;
            m_BeAttacker = null;
            m_bFocusTarget = false;
        }

        public void UpdateWayPointMode()
        {
            // Leaves the state once the walk has ended or the position has not changed since the
            // last update, so a blocked walk does not hang the loop.
            if (!PlayerRole.Instance.IsState(WorkType.Move)
                || m_vLastPos == PlayerRole.Instance.Pos)
            {
                m_currentState = FSMState.CheckActionMode;
                return;
            }
            m_vLastPos = PlayerRole.Instance.Pos;
        }

        public void UpdateStoryMode()
        {   
            if (DlgNpcTalk.singleton.IsVisible())
            { 
                /// 天崩开局，一直拿不到MoveNextStep导致剧情不能动，所以每个一段时间MoveNextStep一次，让剧情动起来
                if (m_fStoryStartTime == 0)
                {
                    m_fStoryStartTime = Time.time;
                }
                if (Time.time - m_fStoryStartTime >= GameConfig.Instance.AutoFightStoryInterval)
                {
                    StoryManager.Instance.MoveNextStep();
                    m_fStoryStartTime = Time.time;
                }
            }
            else
            { 
                m_currentState = FSMState.CheckActionMode;
            }
        }

        //是否已经聚焦在该目标上
        public bool TargetFocus()
        {
            // True only after AttackTarget has cast on this target, while the target is alive, its
            // object is active and it is no more than 4.5 units away. While true,
            // UpdateAttackTargetMode keeps the target instead of searching again.
            return m_bFocusTarget
                && m_BeAttacker != null 
                && !m_BeAttacker.IsDead()
                && m_BeAttacker.Object != null
                && m_BeAttacker.Object.activeSelf
                && Vector3.Distance(m_BeAttacker.Pos, PlayerRole.Instance.Pos) <= 4.5f;
        }

        public void UpdateAttackTargetMode()
        {
            if (PlayerRole.Instance.IsDead())
            {
                return;
            }
            // The state first falls back to CheckActionMode, so any early return below gives up
            // this update. It becomes AttackTargetMode again only once a target, a skill and a
            // standing point have all been found.
            m_currentState = FSMState.CheckActionMode;
            if (!TargetFocus())
            {
                Character target = GetAttackTarget();                
                m_BeAttacker = target;
                m_bFocusTarget = false;
                // A new target clears focus and stuck history, so the player walks at least one
                // update before a cast from a stalled position.
                m_vLastPos = m_InvalidatePos;
            }
            if (m_BeAttacker == null)
            {
                return;
            }                     
            if (!GetAttackSkill())
            { 
                return;
            }
            if (!GetTargetAttackPos())
            {
                return;
            }
            m_currentState = FSMState.AttackTargetMode;
            CheckChangeToDevil();
            // Within 0.1 units of the standing point, the skill is cast at once.
            if (Vector3.Distance(PlayerRole.Instance.Pos, m_vDestPos) >= 0.1f)
            {
                {
                    // When only z differs, facing by the destination's x would give no direction,
                    // so the player faces the target instead.
                    if (PlayerRole.Instance.Pos.x == m_vDestPos.x)
                    {
                        PlayerRole.Instance.SetFaceDirection(m_BeAttacker.Pos.x, PlayerRole.Instance.Pos.x);
                    }
                    else
                    {
                        PlayerRole.Instance.SetFaceDirection(m_vDestPos.x, PlayerRole.Instance.Pos.x);
                    }
                    PlayerRole.Instance.MoveTo(m_vDestPos);
                }                
            }
            else
            { 
                AttackTarget();
                return;
            }
            {
                // The walk has stalled (stopped, or no movement since the last update). If a
                // position was already recorded, the skill is cast from where the player stands
                // rather than waiting.
                if (!PlayerRole.Instance.IsState(WorkType.Move)
                || m_vLastPos == PlayerRole.Instance.Pos)
                {
                    if (m_vLastPos != m_InvalidatePos)
                    {
                        AttackTarget();
                        return;
                    }
                }
                m_vLastPos = PlayerRole.Instance.Pos;
            }             
        }  

        public void AttackTarget()
        {
            // Does nothing without both a skill and a target. The focus flag it sets lets
            // TargetFocus keep this target on the next pass.
            if (m_curSkill != null && m_BeAttacker != null)
            {
                PlayerRole.Instance.SetFaceDirection(m_BeAttacker.Pos.x, PlayerRole.Instance.Pos.x);
                RoleSkillLogic.Instance.CastSkill(m_curSkill.Data.SkillID, m_curSkill.Data.Level);
                m_currentState = FSMState.AfterAttackMode;
                m_bFocusTarget = true;                  
            }
        }
       
        public void UpdateAfterAttackMode()
        {
            // Waits until the attack state machine is back at None before choosing the next
            // action.
            if (PlayerRole.Instance.m_AttackActionFSM != null
                && (PlayerRole.Instance.m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.None))
            {
                m_currentState = FSMState.CheckActionMode;
            }
            // An NPC dialogue that opens during the attack also ends the wait, so
            // UpdateCheckActionMode can switch to StoryMode.
            if (DlgNpcTalk.singleton.IsVisible())
            { 
                m_currentState = FSMState.CheckActionMode;
            }            
        }       

        // 搜索可以攻击的目标
        public Character GetAttackTarget()
        {
            // The shared MonsterList is refilled from every monster on each call and cleared again
            // after the scan.
            RoleSkillLogic.Instance.MonsterList.Clear();
            CharacterManager.Instance.GetAllMonster(ref RoleSkillLogic.Instance.MonsterList);
            
            // Only monsters closer than 50 units count; if none qualify, NearestMonster stays
            // null.
            float fDisNearest = 50;
            Character NearestMonster = null;
            foreach (Monster mst in RoleSkillLogic.Instance.MonsterList)
            {
                if (mst.IsBornState())
                {
                    continue;
                }
                // Inside a world boss, the first boss found that is not in its born state is
                // returned at once, and distance is ignored.
                if (WorldBossManager.Instance.m_bInWorldBoss)
                {
                    if (!mst.IsBoss)
                    {
                        continue;
                    }
                    return mst;
                }
                else  //攻击最近的普通怪物
                {
                    
                    float fDis = Vector3.Distance(mst.Pos, PlayerRole.Instance.Pos);
                    if (fDis < fDisNearest)
                    {
                        fDisNearest = fDis;
                        NearestMonster = mst;
                    }
                }
            }
            RoleSkillLogic.Instance.MonsterList.Clear();

            // 该目标在有效范围，则认为可以攻击兼容boos的攻击时重击1.2米
            if (m_BeAttacker != null
                && !m_BeAttacker.IsDead()
                && Vector3.Distance(PlayerRole.Instance.Pos, m_BeAttacker.Pos) <= fDisNearest + 1.2f)
            {
                // The current target is kept if it is no more than 1.2 units farther than the
                // nearest monster. For example, nearest at 3 and current at 4: 4 <= 4.2, so the
                // current target stays. With no candidate, the limit is 51.2.
                NearestMonster = m_BeAttacker;
            }
            return NearestMonster;
        }        

        public bool GetAttackSkill()
        {
            // Takes the first slot in m_SkillIndex with skill data that RoleSkillLogic allows for
            // auto attack; it returns false, leaving m_curSkill unchanged, when none qualify.
            for (int i = 0; i < m_SkillIndex.Length; i++)
            {
                RoleSkillData skillData = RoleSkill.Instance.GetRoleSkillByIndex(m_SkillIndex[i]);
                if (skillData != null && RoleSkillLogic.Instance.CanAutoAttack(skillData.Id))
                {
                    m_curSkill = skillData.Base;
                    return true;
                }
            }
            return false;
        }

        bool GetTargetAttackPos()
        {
            Character target = m_BeAttacker;
            // Only the x distance to the target is measured against the range; z always comes from
            // the target. A maximum below the minimum is raised to the minimum.
            float fRangeMin = m_curSkill.Data.RangeMin;
            float fRangeMax = m_curSkill.Data.RangeMax;
            if (fRangeMax < fRangeMin)
            {
                fRangeMax = fRangeMin;
            }
            if (Mathf.Abs(PlayerRole.Instance.Pos.x - target.Pos.x) <= fRangeMax
                && Mathf.Abs(PlayerRole.Instance.Pos.x - target.Pos.x) >= fRangeMin
                && SceneManager.Instance.IsInActiveAreaX(PlayerRole.Instance.Pos.x))
            {
                // Already within range on x and inside the active area, so the player keeps its x
                // and only lines up on z.
                m_vDestPos = new Vector3(PlayerRole.Instance.Pos.x, PlayerRole.Instance.Pos.y, target.Pos.z);
                return true;
            }
            else
            {
                // Four candidate x values, at minimum and maximum range on each side of the
                // target. Example: min 1, max 3, target x 10, player x 4 gives 9, 7, 11 and 13; if
                // all lie in the active area, 7 is nearest to 4 and becomes the destination.
                Function.PosX[0] = target.Pos.x - fRangeMin;
                Function.PosX[1] = target.Pos.x - fRangeMax;
                Function.PosX[2] = target.Pos.x + fRangeMin;
                Function.PosX[3] = target.Pos.x + fRangeMax;
                float min_x_distance = float.MaxValue;
                bool get_attack_pos = false;
                for (int i = 0; i < Function.PosX.Length; i++)
                {
                    if (SceneManager.Instance.IsInActiveAreaX(Function.PosX[i]))
                    {
                        float tem_distance = Math.Abs(Function.PosX[i] - PlayerRole.Instance.Pos.x);
                        if (tem_distance < min_x_distance)
                        {
                            get_attack_pos = true;
                            min_x_distance = tem_distance;
                            m_vDestPos = new Vector3(Function.PosX[i], PlayerRole.Instance.Pos.y, target.Pos.z);
                        }
                    }
                }

                {
                    // False when no candidate lies in the active area, which leaves the state at
                    // CheckActionMode for the next update.
                    return get_attack_pos;
                }
            }                        
        }    

        // 检查变身
        public void CheckChangeToDevil()
        {
            // Transforms only when the player is not already transformed, the transform is
            // unlocked and MagicValue is at least 1000. The change message is sent only outside a
            // single-player ectype.
            if (PlayerRole.Instance.m_BeDevil)
            {
                return;
            }
            if (!PlayerRole.Instance.DevilUnLock)
            {
                return;
            }
            if (PlayerRole.Instance.MagicValue < 1000)
            {
                return;
            }
            PlayerRole.Instance.ChangeToDevil();
            if (!Ectype.Instance.m_bSingleEctype)
            {
                PlayerRole.Instance.SendMsgDevilChange(true);
            }
        }
    }
}
