/*
 * Holds the single local player character: its progress counters, auto-pathing, npc talk
 * triggering, ectype entry requests, devil-form switching and the periodic position sync sent
 * while in a full team. The FindPath overloads reset the destination state and queue a pathfinder
 * request, and its callback SetPathList replaces m_Path. UpdateRoleMove, called from Update each
 * frame, walks that list one waypoint at a time. FollowCharacter and UpdateFollowCharacter reuse
 * the same route logic to chase a character, sending each step through RoleMoveTo as a skill or
 * npc move event. UpdateNpcForTask alternates between a trigger phase that opens the nearest npc's
 * talk and a cooldown phase that waits for the role to walk away.
 */
namespace Game
{
    using Game.Common;
    using Game.Logic;
    using Game.UI;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using client.protocol;
    using client;

    /// <summary>
    /// Built once by the static constructor, so every caller shares PlayerRole.Instance; the
    /// private constructor prevents any other instance.
    /// </summary>
    sealed class PlayerRole : Player
    {
        public const float minNpcTalkDist = 0.5f;
        public const float maxNpcTalkDist = 1.0f;

        /// <summary>
        /// Kind of destination stored by FindPath(csvId, type). Only NPC gets an arrival action in
        /// UpdateRoleMove, Monster only changes how the target position is found, and Item or None
        /// makes FindPath return without moving.
        /// </summary>
        public enum DstCharType
        {
            None = 0,
            NPC = 1,
            Monster = 2,
            Item = 3,
        }

        /// <summary>
        /// Waypoints of the current route. Index 0 is the next waypoint and is removed once
        /// reached, and SetPathList replaces the whole list.
        /// </summary>
        private List<Vector3> m_Path = new List<Vector3>();
        /// <summary>
        /// Set when UpdateRoleMove must issue a move toward m_Path[0] on its next run. It is
        /// cleared once the move is issued and set again when the waypoint is reached or movement
        /// has stopped.
        /// </summary>
        private bool m_NeedMoveToNext = false;
        private Vector3 m_CurrentTarget = new Vector3();

        /// <summary>
        /// True after FindCurrentMap queues a route and cleared by JoyStickMove and
        /// ResetForChangeMap. EnterEctype reads it to tell a task-driven arrival from a manual one.
        /// </summary>
        private bool m_bAutoMoveByTask;

        /// <summary>
        /// Nonzero means that, once the route is empty, UpdateRoleMove checks whether the role is
        /// within 1.5 of m_DstMapX/Z.
        /// </summary>
        private int m_DstCharCsvId = 0;
        private DstCharType m_DstCharType = DstCharType.None;

        /// <summary>
        /// Map a cross-map route is heading to. MapChangedFindPath resumes routing to m_DstMapX/Z
        /// when the current map matches it, then zeroes it.
        /// </summary>
        public int m_DstMapId = 0;
        private float m_DstMapX = 0;
        private float m_DstMapZ = 0;

        public bool AutoMoveByTask
        {
            get { return m_bAutoMoveByTask; }
        }

        // 扫荡剩余次数
        private uint m_SweepNum = 0;
        public uint SweepNum
        {
            get { return m_SweepNum; }
            set { m_SweepNum = value; }
        }

        // 体力值
        private uint m_ActionPointNum = 0;
        public uint ActionPointNum
        {
            get { return m_ActionPointNum; }
            set { m_ActionPointNum = value; }
        }

        private uint m_TopChapterID = 0;
        public uint TopChapterID
        {
            get { return m_TopChapterID; }
            set { m_TopChapterID = value; }
        }

        private bool m_bDevilUnLock = false;
        public bool DevilUnLock
        {
            get { return m_bDevilUnLock; }
            set { m_bDevilUnLock = value; }
        }

        private uint m_RestoreActionUsedNum = 0;
        public uint RestoreActionUsedNum
        {
            get { return m_RestoreActionUsedNum; }
            set { m_RestoreActionUsedNum = value; }
        }

        public ulong Exp { get; set; }  // 角色经验
        public ulong SkillExp { get; set; }
        public int KillValue { get; set; }
        public bool m_ChangedMap = false;
        private bool m_bPKProtect = true;
        /// <summary>
        /// Setting this also updates every monster's ShowHp. Monsters whose table row has HideName
        /// always keep the bar hidden, and the rest show it only while protection is on.
        /// </summary>
        public bool PKProtect 
        {
            get{return m_bPKProtect;}
            set 
            {
                m_bPKProtect = value;
                List<Character> petList = CharacterManager.Instance.GetCharacters(ECharType.ePet);
                int i;
                for ( i = 0; i < petList.Count; i++ )
                {
                    Character pet = petList[i];
                }
                List<Character> playerList = CharacterManager.Instance.GetCharacters(ECharType.ePlayer);
                for ( i = 0; i < playerList.Count; i++ )
                {
                    Character player = playerList[i];

                }
                List<Character> monsterList = CharacterManager.Instance.GetCharacters(ECharType.eMonster);
                for (int j = 0; j < monsterList.Count; j++)
                {
                    Character monster = monsterList[j];
                    Monster m = monster as Monster;
                    DataMonster dataMonster = DataMonsterManager.Instance.GetDataByMonsterID(m.CsvId);
                    if (m != null && dataMonster != null)
                    {
                        m.ShowHp = dataMonster.HideName ? false : value;
                    }
                }
            }
        }
        /// <summary>
        /// Runtime id of the character being chased, 0 for none. FollowCharacter sets it together
        /// with CastSkillId, and the FindPath overloads clear both.
        /// </summary>
        public uint FollowTargetId { get; private set; }
        public int CastSkillId { get; private set; }
        public bool JoyStickMoveFindTarget { get; set; }

        private static readonly PlayerRole m_Instance;
        public static PlayerRole Instance
        {
            get { return m_Instance; }
        }
        static PlayerRole()
        {
            m_Instance = new PlayerRole();
        }

        /// <summary>
        /// Starts at -60 so the main-city voice can play on the first eligible frame, because
        /// Time.time + 60 &gt; 60 once Time.time is above 0. The value 0 marks the ectype-entry
        /// voice as already played.
        /// </summary>
        private float LastVoiceTime = -60f;

        private PlayerRole() : 
            base()
        {
            Exp = 0;
            SkillExp = 0;
            m_colorHp = Color.green;
            m_bShowHp = true;
        }

        /// <summary>
        /// Installs a new HpValueInfo before assigning, so hp is written through the Hp property
        /// into the new holder.
        /// </summary>
        public void ResetHpValue( uint hp )
        {
            m_HpValue = new HpValueInfo();
            this.Hp = hp;
        }

        public void ResetHpMaxValue( uint hpmax )
        {
            m_MaxHpValue = new MaxHPValueInfo();
            this.HpMax = hpmax;
        }

        /// <summary>
        /// Clears per-map state: it stops auto-move and all work, re-arms npc talk, and recreates
        /// the skill damage and magic holders. The corpse demon effect is rebuilt from the fighting
        /// demon's imp and imp-effect rows, and it keeps default values when there is no fighting
        /// demon or either lookup returns null.
        /// </summary>
        public void ResetForChangeMap()
        {
            m_bAutoMoveByTask = false;
            WorkMgr.Reset();
            CanTriggerNpcDialog = true;
            m_SkillDamage = new PtcC2GReq_SkillDamage();
            m_MagicValue = new MagicValueInfo();

            this.CorpseDemonEffect = new CorpseDemonEffectInfo();
            if (RoleCorpseDemon.Instance.m_FightCorpseDemonInfo != null)
            {
                int CorpseDemonCsvId = RoleCorpseDemon.Instance.GetCorpseDemonCsvId((int)RoleCorpseDemon.Instance.m_FightCorpseDemonInfo.m_dwID, RoleCorpseDemon.Instance.m_FightCorpseDemonInfo.m_dwLevel);
                DataImp dataImp = DataImpManager.Instance.GetDataByUID(CorpseDemonCsvId);
                if (dataImp != null)
                {
                    DataImpeffect dataImpeffect = DataImpeffectManager.Instance.GetDataByImpEffectID(dataImp.ImpEffectID);
                    if (dataImpeffect != null)
                    {
                        this.CorpseDemonEffect.EffectType = dataImpeffect.EffectType;
                        this.CorpseDemonEffect.EffectParameter = dataImpeffect.ParameterX;
                    }
                }
            }
        }

        public void Resetlogic()
        {
            m_TopChapterID = 0;
            m_bDevilUnLock = false;
            m_ChangedMap = false;
        }

        public override void InitModel()
        {
            base.InitModel();
        }

        /// <summary>
        /// Per-frame order is base update, following, waypoint movement, then npc talk. The follow
        /// step may queue a route, and UpdateRoleMove uses it once the pathfinder calls
        /// SetPathList.
        /// </summary>
        public override void Update()
        {
            base.Update();
            UpdateFollowCharacter();
            UpdateRoleMove();
            UpdateNpcForTask();

            // In the main city the normal voice plays at most once every 60 seconds while the
            // loading dialog is hidden. On entering an ectype the entry voice plays once, and
            // LastVoiceTime = 0 blocks repeats until the main-city branch sets it again.
            if (UIManager.singleton.IsInMainCity() && !DlgMapLoading.singleton.GetVisible && Time.time - LastVoiceTime > 60)
            {
                EffectManager.Instance.PlayRoleVoiceEffect((int)RoleVoice.NormalVoice);
                LastVoiceTime = Time.time;
            }
            else if (UIManager.singleton.IsInEctype() && !DlgMapLoading.singleton.GetVisible && LastVoiceTime != 0)
            {
                LastVoiceTime = 0;
                EffectManager.Instance.PlayRoleVoiceEffect((int)RoleVoice.EnterEctype);
            }

            // Position sync runs only in a full team. The role's own position is sent at most once
            // per SyncPlayerPosPeriod and only when it has moved more than 0.1 since the last
            // send, and the timer restarts even when nothing is sent.
            if (Team.Instnace.InTeam && Team.Instnace.Full)
            {
                if (Time.time - PlayerSyncPosTime > GameConfig.Instance.SyncPlayerPosPeriod)
                {
                    if (Vector3.Distance(SyncOldPos, Pos) > 0.1f)
                    {
                        PtcC2GReq_PlayerPos req = new PtcC2GReq_PlayerPos();
                        req.m_fposX = Pos.x;
                        // The message's Y field carries the world z, because positions are
                        // reported on the x-z plane.
                        req.m_fposY = Pos.z;
                        Client.Instance.Network.Send(req);

                        SyncOldPos = Pos;
                    }
                    PlayerSyncPosTime = Time.time;
                }

                // Only the team leader reports monsters. Every SyncMonsterPosPeriod it gathers all
                // monsters, collects those that moved more than 0.1 since their last report, and
                // sends them in one message, skipping the send when none moved.
                if (Team.Instnace.IsRoleLeader && Time.time - MonsterSyncPosTime > GameConfig.Instance.SyncMonsterPosPeriod)
                {
                    // Both lists are fields reused across rounds, so they must be emptied before
                    // each round.
                    m_MonstersInMap.Clear();
                    m_SyncMonsterPos.Clear();

                    CharacterManager.Instance.GetAllMonster(ref m_MonstersInMap);

                    for (int i = 0; i < m_MonstersInMap.Count; i++)
                    {
                        if (Vector3.Distance(m_MonstersInMap[i].Pos, m_MonstersInMap[i].SyncOldPos) > 0.1f)
                        {
                            FighterPosInfo info = new FighterPosInfo();
                            info.m_dwID = m_MonstersInMap[i].Id;
                            info.m_fposX = m_MonstersInMap[i].Pos.x;
                            info.m_fposY = m_MonstersInMap[i].Pos.z;
                            m_SyncMonsterPos.Add(info);
                            m_MonstersInMap[i].SyncOldPos = m_MonstersInMap[i].Pos;
                        }
                    }

                    if (m_SyncMonsterPos.Count > 0)
                    {
                        PtcC2GReq_MonsterPos monsterPosReq = new PtcC2GReq_MonsterPos();
                        // The message gets its own copy of the list, so clearing m_SyncMonsterPos
                        // in the next round leaves the sent data unchanged.
                        monsterPosReq.m_oVecMonsterPos = new List<FighterPosInfo>(m_SyncMonsterPos.ToArray());
                        Client.Instance.Network.Send(monsterPosReq);
                    }

                    MonsterSyncPosTime = Time.time;
                }
            }
        }

        private float PlayerSyncPosTime = 0;
        private float MonsterSyncPosTime = 0;
        private List<Monster> m_MonstersInMap = new List<Monster>();
        private List<FighterPosInfo> m_SyncMonsterPos = new List<FighterPosInfo>();

        public List<StrTimeLimitDressInfo> m_PlayerRoleDress = new List<StrTimeLimitDressInfo>();

        public bool CanTriggerNpcDialog { get; set; }
        /// <summary>
        /// Requests entry to the chapter of the current task's ectype and records its chapter,
        /// level and mode in Ectype as the selection. With no current task, ectype id 0 is looked
        /// up.
        /// </summary>
        public void EnterEctypeAutoMove()
        {
            ushort insZoneId = RoleTask.Instance.CurrentTask == null ? (ushort)0 : (ushort)RoleTask.Instance.CurrentTask.Accept.InsZoneId;
            DataEctype data = DataEctypeManager.Instance.GetDataByEctypeID(insZoneId);

            PtcC2GReq_EnterEctypeWorld req = new PtcC2GReq_EnterEctypeWorld();
            req.m_wChapterID = (ushort)(data.Chapter);
            Ectype.Instance.m_SignChapterID = data.Chapter;
            Ectype.Instance.m_SignLevelID = data.SelectUIID;
            Ectype.Instance.m_SignModeID = data.Mode;
            Client.Instance.Network.Send(req);

            DlgEctypeWorld.singleton.DefaultOpenLevelEntryEctypeID = 0;
        }

        /// <summary>
        /// Chooses the chapter in three cases. Task-driven auto-move with a task ectype sends that
        /// ectype's chapter. A task ectype without auto-move sends TopChapterID but still marks the
        /// task's chapter, level and mode. No task ectype sends TopChapterID and marks all three as
        /// -1. Example: with TopChapterID 5 and a task ectype in chapter 3 reached manually,
        /// chapter 5 is sent while Ectype marks chapter 3.
        /// </summary>
        public void EnterEctype()
        {
            ushort insZoneId = RoleTask.Instance.CurrentTask == null ? (ushort)0 : (ushort)RoleTask.Instance.CurrentTask.Accept.InsZoneId;
            DataEctype data = DataEctypeManager.Instance.GetDataByEctypeID(insZoneId);

            PtcC2GReq_EnterEctypeWorld req = new PtcC2GReq_EnterEctypeWorld();
            if (AutoMoveByTask && insZoneId != 0 && data != null)//自动超度过来
            {
                req.m_wChapterID  = (ushort)data.Chapter;
                Ectype.Instance.m_SignChapterID = data.Chapter;
                Ectype.Instance.m_SignLevelID =data.SelectUIID;
                Ectype.Instance.m_SignModeID = data.Mode;
            }
            else if(insZoneId != 0 && data != null)//点击副本入口进来
            {
                req.m_wChapterID = (ushort)TopChapterID;
                Ectype.Instance.m_SignChapterID = data.Chapter;
                Ectype.Instance.m_SignLevelID = data.SelectUIID;
                Ectype.Instance.m_SignModeID = data.Mode;
            }
            else
            {
                req.m_wChapterID = (ushort)TopChapterID;
                Ectype.Instance.m_SignChapterID = -1;
                Ectype.Instance.m_SignLevelID = -1;
                Ectype.Instance.m_SignModeID = -1;
            }
            Client.Instance.Network.Send(req);

            DlgEctypeWorld.singleton.DefaultOpenLevelEntryEctypeID = 0;
        }

        /// <summary>
        /// Runtime id of the npc whose talk was last triggered; the cooldown branch of
        /// UpdateNpcForTask measures the distance to it.
        /// </summary>
        private uint lastTalkNpcId = 0;
        private List<Character> npcList = new List<Character>();

        /// <summary>
        /// Runs only in the Main UI state. While talk is armed and no talk dialog is open, it
        /// triggers the nearest npc closer than MinNpcTalkDist and disarms. Otherwise it re-arms
        /// once that npc is gone or farther than MaxNpcTalkDist, and hides the talk dialog unless
        /// it shows a daily task reward. An npc therefore triggers again only after the role leaves
        /// MaxNpcTalkDist and comes back within MinNpcTalkDist.
        /// </summary>
        public void UpdateNpcForTask()
        {
            if (UIManager.singleton.CurrentUIState == UIManager.UIState.Main)
            {
                if (CanTriggerNpcDialog && !DlgNpcTalk.singleton.IsVisible())
                {
                    npcList.Clear();

                    CharacterManager.Instance.GetAllNpc(ref npcList);

                    Character minNpc = null;
                    // Starting minDist at the trigger distance both limits the search radius and
                    // keeps the closest npc. Because the comparison is strict, ties keep the npc
                    // found earlier.
                    float minDist = GameConfig.Instance.MinNpcTalkDist;
                    foreach (var item in npcList)
                    {
                        float dis = Vector3.Distance(item.Pos, Pos);
                        if (minDist > dis)
                        {
                            minDist = dis;
                            minNpc = item;
                        }
                    }

                    if (minNpc != null)
                    {
                        // When RoleTask.ReqNpc returns false, an npc whose first NpcType is 1
                        // enters an ectype and any other type shows its common dialog. When it
                        // returns true, the joystick is deactivated.
                        if (!RoleTask.Instance.ReqNpc((uint)minNpc.CsvId))
                        {
                            DataNpc dataNpc = DataNpcManager.Instance.GetDataByNpcId(minNpc.CsvId);
                            if (dataNpc != null)
                            {
                                if (dataNpc.NpcType[0] == 1)
                                {
                                    EnterEctype();
                                }
                                else
                                {//有些npc可以显示但却不能有任务对话，比如说第一个任务追击六翼魔王里隔壁房间的巨鳌，为了解决没有模型问题显示该NPC，但不能有任务对话。
                                    DlgNpcTalk.singleton.ShowCommonDialog(dataNpc.NpcTalk, dataNpc.NpcName, dataNpc.TargetHead);
                                }
                            }
                        }
                        else
                        {
                            JoyStickManager.singleton.SetActive(false);
                        }
                        // Talk is disarmed even when no dialog opened, for example when dataNpc is
                        // null, so this npc stays silent until the role walks away.
                        lastTalkNpcId = minNpc.Id;
                        CanTriggerNpcDialog = false;
                    }
                }
                else
                {
                    Character lastTalkNpc = CharacterManager.Instance.GetCharacter(lastTalkNpcId);
                    if (lastTalkNpc == null ||
                        Vector3.Distance(lastTalkNpc.Pos, Pos) > GameConfig.Instance.MaxNpcTalkDist)
                    {
                        CanTriggerNpcDialog = true;
                        if (DlgNpcTalk.singleton.TalkType != DlgNpcTalk.DialogType.DailyTaskReward)
                            DlgNpcTalk.singleton.SetVisible(false);
                    }
                }
            }
        }

        /// <summary>
        /// Dead roles ignore input. During an attack state, the stick's horizontal direction is
        /// passed to RoleSkillLogic. Then, if the role can move, it walks toward the pathfinder's
        /// adjusted point or the raw target. Manual input drops the follow target, the destination
        /// character, the cross-map target and the auto-move flag.
        /// </summary>
        public void JoyStickMove(Vector3 target)
        {
            if (IsDead())
                return;

            if (m_AttackActionFSM != null && m_AttackActionFSM.m_currentState != AttackActionFSM.FSMState.None)
            {
                // A horizontal difference within 0.01 sets no direction flag, so tiny stick
                // offsets leave the flags untouched.
                if (target.x > Pos.x && 0.01f < target.x - Pos.x)
                {
                    RoleSkillLogic.Instance.NeedCheckJoyStick = true;
                    RoleSkillLogic.Instance.JoyStickRight = true;
                }
                else if (target.x < Pos.x && 0.01f < Pos.x - target.x)
                {
                    RoleSkillLogic.Instance.NeedCheckJoyStick = true;
                    RoleSkillLogic.Instance.JoyStickRight = false;
                }
            }
                
            if (!CanMove())
            {
                return;
            }

            // Facing is set only outside an attack state, so an attack keeps its own facing.
            if (m_AttackActionFSM != null && m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.None)
            {
                SetFaceDirection(target.x, Pos.x);
            }

            Vector2 targetPos;
            // On success, target x and z are replaced by the pathfinder's point, whose Vector2 y
            // is the world z. JoyStickMoveFindTarget records which of the two cases happened.
            if (!Pathfinder.Instance.GetJoystickMovePos(target.x, target.z, out targetPos))
            {
                JoyStickMoveFindTarget = false;
            }
            else
            {
                target.x = targetPos.x;
                target.z = targetPos.y;
                JoyStickMoveFindTarget = true;
            }
            
            MoveTo(target);

            // Clearing the follow target also empties m_Path, ending any auto route.
            FollowCharacter(0, 0);

            m_DstCharCsvId = 0;
            m_DstCharType = DstCharType.None;

            m_DstMapId = 0;
            m_bAutoMoveByTask = false;
        }

        /// <summary>
        /// Routes to a point on the current map after dropping any destination character, cross-map
        /// target and follow target.
        /// </summary>
        public void FindPath(Vector3 target)
        {
            m_DstCharCsvId = 0;
            m_DstCharType = DstCharType.None;

            m_DstMapId = 0;

            FollowTargetId = 0;
            CastSkillId = 0;

            m_Path.Clear();
            FindCurrentMap( target );
        }

        /// <summary>
        /// Passing 0, 0 stops following. Either way the current route is dropped, and while a
        /// target is set UpdateFollowCharacter builds a new route toward it.
        /// </summary>
        public void FollowCharacter(uint characterId, int skillId)
        {
            FollowTargetId = characterId;
            CastSkillId = skillId;

            m_Path.Clear();
        }

        /// <summary>
        /// Stores the point for a possibly different map. Routing starts at once only when dstMapId
        /// is the current map; otherwise MapChangedFindPath starts it after the map changes. A
        /// dstMapId of 0 only resets the state.
        /// </summary>
        public void FindPath(int dstMapId, float x, float z)
        {
            m_DstCharCsvId = 0;
            m_DstCharType = DstCharType.None;

            m_DstMapId = dstMapId;
            FollowTargetId = 0;
            CastSkillId = 0;

            m_Path.Clear();
            FindOtherMap( dstMapId, x, z );
        }

        // Walks to an npc (its table row's map and position, as RoleTask.MoveToNpc does) or to a monster of the
        // current map, and keeps the target so that arriving near an npc opens its talk.
        public void FindPath(int csvId, DstCharType type)
        {
            if (type == DstCharType.NPC)
            {
                DataNpc npc = DataNpcManager.Instance.GetDataByNpcId(csvId);
                if (npc == null)
                {
                    return;
                }
                RoleTask.Instance.MoveToNpc(npc.NpcMapX, npc.NpcMapY, npc.NpcMapId);
            }
            else
            {
                // Item and None never look up a monster, so they return without moving or storing
                // a destination.
                Monster monster = (type == DstCharType.Monster) ? CharacterManager.Instance.FindMonsterByCsvId(csvId) : null;
                if (monster == null)
                {
                    return;
                }
                FindPath(SceneManager.Instance.MapId, monster.Pos.x, monster.Pos.z);
            }
            // These are set last because the monster branch's FindPath call zeroes them, and
            // setting them afterwards keeps the target.
            m_DstCharCsvId = csvId;
            m_DstCharType = type;
        }

        /// <summary>
        /// Clears following. When the current map is the stored destination map, it also clears
        /// that map id and routes to the saved point.
        /// </summary>
        public void MapChangedFindPath()
        {
            FollowTargetId = 0;
            CastSkillId = 0;

            if ( m_DstMapId == SceneManager.Instance.MapId)
            {
                m_DstMapId = 0;
                FindCurrentMap( new Vector3( m_DstMapX, 0, m_DstMapZ) );
            }
        }

        /// <summary>
        /// Flattens the target to the role's height and ignores targets within 0.1. Otherwise it
        /// queues a route request with SetPathList as the callback, and sets m_NeedMoveToNext so
        /// the first waypoint is issued as soon as a path is stored.
        /// </summary>
        private void FindCurrentMap( Vector3 target )
        {
            target.y = Pos.y;

            if ( Vector3.Distance( Pos, target ) < 0.1f )
            {
                return;
            }

            m_NeedMoveToNext = true;
            Pathfinder.Instance.InsertInQueue(Pos, target, SetPathList);
            m_bAutoMoveByTask = true;
        }

        private void FindOtherMap(int dstMapId, float x, float z)
        {
            if (dstMapId == 0)
            {
                return;
            }

            m_DstMapX = x;
            m_DstMapZ = z;

            if ( dstMapId == SceneManager.Instance.MapId )
            {
                FindCurrentMap(new Vector3(x, 0, z));
            }
        }

        /// <summary>
        /// A null result keeps the current route. Otherwise the pathfinder's list itself becomes
        /// m_Path and is consumed in place by RemoveAt.
        /// </summary>
        private void SetPathList(List<Vector3> path)
        {
            if (null == path)
            {
                return;
            }

            m_Path.Clear();
            m_Path = path;
        }

        /// <summary>
        /// Moves through the event queue instead of MoveTo. The type is CastSkill by default and
        /// ReqNpc when the followed character is an npc, and a skill is attached only when
        /// castSkillId is nonzero and the role has that skill.
        /// </summary>
        private void RoleMoveTo(Vector3 target, uint followTargetId, int castSkillId)
        {
			MoveEvent evt = new MoveEvent();
            evt.TargetPos = target;
			evt.SkillTarget = CharacterManager.Instance.FindCharacter(followTargetId);
		    evt.Type = MoveType.CastSkill;
			if (evt.SkillTarget != null && evt.SkillTarget.IsNpc())
				evt.Type = MoveType.ReqNpc;
            if (0 != castSkillId && RoleSkill.Instance.GetRoleSkill(castSkillId)!=null)
            {
                evt.ToCastSkill = RoleSkill.Instance.GetRoleSkill(castSkillId).Base;
            }
            PlayerRole.Instance.PushEvent(evt);
        }

        /// <summary>
        /// For an npc with a scene object, the stand point is dis units in front of it along its
        /// flattened forward direction; for example, an npc at (4,0,2) facing +z with dis 1 gives
        /// (4,0,3). Other characters use the pathfinder's walkable point near their position,
        /// keeping their height. Returns false with a zero target for a null character, a negative
        /// dis or no walkable point.
        /// </summary>
        private bool GetTargetPos(out Vector3 target, Character dstChar, float dis)
        {
            target = Vector3.zero;
            if (null == dstChar || dis < 0)
            {
                return false;
            }

            Vector3 oriavtivePos = Vector3.zero;
            if (dstChar.IsNpc() && null != dstChar.Object)
            {
                oriavtivePos = dstChar.Object.transform.forward;
                oriavtivePos.y = 0.0f;
                oriavtivePos.Normalize();
                target = dstChar.Pos + oriavtivePos * dis;
                return true;
            }

            Vector2 res;
            if (Pathfinder.Instance.GetPosCanWalk(dstChar.Pos.x, dstChar.Pos.z, out res))
            {
                target = new Vector3(res.x, dstChar.Pos.y, res.y);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each frame, while the follow target exists and is more than 0.9 away on the x-z plane, a
        /// new route is queued toward its stand point at distance 1, or toward its own position
        /// when no stand point is found.
        /// </summary>
        private void UpdateFollowCharacter()
        {
            Character dstChar = CharacterManager.Instance.FindCharacter(FollowTargetId);
            if (null != dstChar && Vector3.Distance(dstChar.Pos, new Vector3(this.Pos.x, dstChar.Pos.y, this.Pos.z)) > 0.9)
            {
                float dis = 1.0f;
                Vector3 target = dstChar.Pos;
                if (!GetTargetPos(out target, dstChar, dis))
                {
                    target = dstChar.Pos;
                }
                FindCurrentMap(target);
            }
        }

        /// <summary>
        /// Walks m_Path one waypoint at a time: it issues a move to m_Path[0], then waits until the
        /// role is within 0.4 horizontally to drop it and issue the next. If movement stops early,
        /// the same waypoint is issued again. When the route is empty and a destination character
        /// is set, coming within 1.5 of m_DstMapX/Z talks to the npc with that csv id, and the
        /// destination is then cleared whatever its type.
        /// </summary>
        private void UpdateRoleMove()
        {
            if (m_Path.Count > 0)
            {
                if (m_NeedMoveToNext)
                {
                    m_CurrentTarget = m_Path[0];
                    // Without a follow target the role walks directly. When following, the step
                    // goes through RoleMoveTo so the move event can carry the skill or npc
                    // request.
                    if (0 == FollowTargetId)
                    {
                        SetFaceDirection(m_CurrentTarget.x, Pos.x);
                        MoveTo(m_CurrentTarget);
                    }
                    else
                    {
                        RoleMoveTo(m_CurrentTarget, FollowTargetId, CastSkillId);
                    }

                    m_NeedMoveToNext = false;
                }
                else
                {
                    Vector3 currentTarget = m_Path[0];
                    currentTarget.y = Pos.y;


                    if (Vector3.Distance(Pos, currentTarget) < 0.4f)
                    {
                        m_Path.RemoveAt(0);
                        m_NeedMoveToNext = true;
                    }
                    else
                    {
                        if (!Instance.IsMoving())
                        {
                            m_NeedMoveToNext = true;
                        }
                    }
                }
            }
            else if (m_DstCharCsvId != 0 && Vector2.Distance(new Vector2(Pos.x, Pos.z), new Vector2(m_DstMapX, m_DstMapZ)) < 1.5f)
            {
                if (m_DstCharType == DstCharType.NPC)
                {
                    Npc npc = CharacterManager.Instance.FindNpcByCsvId(m_DstCharCsvId);
                    if (null != npc)
                    {
                        RoleTask.Instance.ReqNpc(npc.Id);
                    }
                }

                m_DstCharCsvId = 0;
                m_DstCharType = DstCharType.None;
            }
        }

        //魔族化
        public void ChangeToDevil()
        {
            // Skill indices are refreshed last, after the avatar, speed and m_BeDevil have
            // changed.
            RefreshDevil(true);
            ChangeDevilAvatar(10002);
            ChangeDevilMoveSpeed();
            EffectManager.Instance.PlayRoleVoiceEffect((int)RoleVoice.DevilVoice);
            m_BeDevil = true;

            RoleSkill.Instance.UpdateSkillIndex();
        }

        //变回普通化
        public void ChangeBackFromDevil()
        {
            // Empties magic and then restores the look. With no dress id, the role's dress table
            // row supplies a model id; a nonzero dress id shows that dress, and otherwise armour
            // avatar 10001 is applied. Move speed and skill indices are restored afterwards.
            this.MagicValue = 0;
            RefreshDevil(false);
            if (DressID == 0 && IsRole())
            {
                DataDress dataDress = DataDressManager.Instance.GetDataByDressID(CharacterManager.Instance.PlayerRoleDressCsvId);
                if (dataDress != null)
                {
                    m_DressID = dataDress.ModelID;
                }
            }
            if (DressID != 0)
            {
                ChangeDressAvatar(DressID);
                RefreshDress(true);
            }
            else
            {
                RefreshDress(false);
                ChangeArmourAvatar(10001);
            }
            RestoreNormalMoveSpeed();
            m_BeDevil = false;
            RoleSkill.Instance.UpdateSkillIndex();
        }

        /// <summary>
        /// 如果正在自动寻路，就停止
        /// </summary>
        public void TryStopAutoMoving()
        {
            if (this.m_Path.Count > 0)
            {
                // Acts only when a route is pending. Dropping the follow target clears m_Path, and
                // any running Move work is stopped.
                FollowCharacter(0, 0);
                if (Instance.IsState(WorkType.Move))
                    Instance.WorkMgr.StopWork(WorkType.Move);
            }
        }

        /// <summary>
        /// True only while a route is pending and the role is in the Move work state.
        /// </summary>
        public bool IsAutoPathing()
        {
            return  (m_Path.Count > 0) && Instance.IsState(WorkType.Move);
        }
    }
}
