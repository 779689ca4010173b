/*
 * Runs one room of a single-player instance on the client: it loads the room's configuration, runs
 * the room's ordered scripted steps frame by frame, and decides when the room is cleared, failed
 * or left through its exit point. m_MonsterIDList holds the room's monsters in spawn order; this
 * class reads it but never adds to it. ClientResetSingleRoomLogicStep loads the steps, and
 * PreLoadHideMonsterCharacterAndEffect spawns monsters and NPCs at (10000, 10000) and plays their
 * effects once. StartSingleRoomLogicStep then begins step 0. Each frame Update counts down the
 * time limit and calls UpdateLogicStep, which moves queued monsters to their spawn points when due
 * and runs the next step through RunOnceLogicStep when that step's condition holds. SetInactive
 * clears the per-room state and stops all of this.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Game.Common;
using Game.Data;
using Game.UI;
using Game.Msg;
using client.protocol;
using log4net;

namespace Game.Logic
{
    /// <summary>
    /// Instances are reused across rooms. Init, Release, Reset and SetInactive each clear a
    /// different subset of the fields below, so check which one runs before relying on a field
    /// being empty.
    /// </summary>
    sealed class SingleRoom
    {
        /// <summary>
        /// Cursor into m_MonsterIDList for the next monster a step will spawn.
        /// CreateLogicStepMonster advances it once per spawned slot, so across all steps entries
        /// are consumed strictly in list order. It is reset to 0 whenever the list is cleared.
        /// </summary>
        public int m_MonsterIDListIndex = 0;

        private static readonly ILog m_Log = LogManager.GetLogger(typeof(SingleRoom));

        /// <summary>
        /// Configuration row for the current room, set by ClientCreateSingleRoom. It is null until
        /// then and after Init or Release. Its StartPosY and WayPointPosY values are used as world
        /// z coordinates throughout.
        /// </summary>
        private DataRoom Data;

        /// <summary>
        /// Owning instance. It is null after the parameterless constructor; in that case reaching
        /// the waypoint neither sets CanShowSingleEctypeRoomPass nor clears the room's lists.
        /// </summary>
        private SingleEctype m_Ectype;
        private int m_MapID = 0;

        /// <summary>
        /// True when the room's FailTime is non-zero. Only then does a negative RemainTime count as
        /// failure.
        /// </summary>
        private bool m_bTimeLimitRoom = false;
        /// <summary>
        /// Time left in the room, counted down by Time.deltaTime from Data.FailTime while the map
        /// loading dialog is hidden. It can go below zero; CheckSingleRoomFailed treats any value
        /// under 0 as a timeout when the room is time-limited.
        /// </summary>
        public float RemainTime { get; set; }
        /// <summary>
        /// Set while the player stands inside the waypoint area and cleared as soon as they step
        /// out, so re-entering triggers the pass handling at once.
        /// </summary>
        private bool m_bStandingInWayPoint = false;
        /// <summary>
        /// Minimum number of seconds between repeated pass handling while the player keeps standing
        /// in the waypoint area.
        /// </summary>
        private static float m_StandInWayPointRetryPeriod = 2.5f;
        /// <summary>
        /// Raised by UpdateLogicStep when the current step has OpenWayPoint. Update tests the
        /// player's distance to the waypoint only while this is true.
        /// </summary>
        private bool m_ShowWayPoint = false;
        /// <summary>
        /// Scene object found by name in Update and cached; it is hidden when found and shown again
        /// by OnClientSingleRoomPass. It is cleared on Init, Release and SetInactive so the next
        /// room looks it up afresh.
        /// </summary>
        private GameObject m_ExitObject = null;

        /// <summary>
        /// Time.time when pass handling last ran, compared against m_StandInWayPointRetryPeriod.
        /// </summary>
        private float m_StandingTime = 0;
        /// <summary>
        /// Seconds remaining before step 0 may run under a NEXTROUND_AFTER_TIME condition. It is
        /// set from step 0's DelayTime in milliseconds, so 1500 becomes 1.5.
        /// </summary>
        private float m_BeforeLogicStepTime = 0;
        /// <summary>
        /// True from StartSingleRoomLogicStep until RunOnceLogicStep first runs. Together with a
        /// non-zero m_BeforeLogicStepTime, it keeps UpdateLogicStep in the pre-step phase.
        /// </summary>
        private bool m_BeforeLogicStepPending = false;

        /// <summary>
        /// Time.time at which the current step ran. It is stamped only when the next step's
        /// condition is NEXTROUND_AFTER_TIME, and that step's DelayTime is measured from here.
        /// </summary>
        private float m_LastStepTime = 0;
        /// <summary>
        /// Monster table ID and kill target of the next step when its condition is
        /// NEXTROUND_AFTER_KILLMONSTER. Both are zeroed at the start of every step.
        /// </summary>
        private int m_killedMonsterCsvID = 0;
        private int m_killedMonsterCount = 0;
        /// <summary>
        /// Seconds to wait after a clearing step is first seen before the success is reported.
        /// </summary>
        private static float m_SingleEctypeSuccessDelay = 1f;
        /// <summary>
        /// Time.time when the clearing step was first seen; 0 means it has not been seen yet.
        /// </summary>
        private float m_EctypeSuccessTime = 0;
        /// <summary>
        /// Position in m_SingleRoomLogicStep of the step that last ran; -1 means steps have not
        /// started. Any value outside the list makes UpdateLogicStep and RunOnceLogicStep do
        /// nothing.
        /// </summary>
        public int m_CurrentLogicStepIndex = -1;
        /// <summary>
        /// Steps in the order returned by DataRoomstepManager. They run by list position, not by
        /// stepindex.
        /// </summary>
        public List<LogicStepStr> m_SingleRoomLogicStep = new List<LogicStepStr>();
        /// <summary>
        /// NPCs placed for this room, keyed by table ID. A later step with the same CreateNpcID
        /// moves the existing character instead of creating another, and DeleteNpcID finds them
        /// here.
        /// </summary>
        public List<NpcIDStr> m_NpcIDList = new List<NpcIDStr>();
        /// <summary>
        /// Monsters for the room in the order the steps spawn them. This class reads and clears the
        /// list but never adds to it.
        /// </summary>
        public List<LogicMonsterStr> m_MonsterIDList = new List<LogicMonsterStr>();
        /// <summary>
        /// Number of monsters spawned so far for each monster table ID, used by the
        /// NEXTROUND_AFTER_KILLMONSTER condition.
        /// </summary>
        public Dictionary<int, int> m_MonsterCsv2Count = new Dictionary<int, int>();
        /// <summary>
        /// Friendly NPC players created by CreateFriend steps. FriendFighting and DeleteFriend
        /// steps index this list in parallel with the DataArtificial arrays.
        /// </summary>
        public List<NpcPlayer> m_NPCFriendList = new List<NpcPlayer>();
        /// <summary>
        /// Monsters waiting to be moved to their spawn point. UpdateLogicStep removes each entry
        /// once its born time has passed.
        /// </summary>
        private List<MonsterBornStr> m_MonsterBornList = new List<MonsterBornStr>();

        /// <summary>
        /// Next m_MonsterIDList entry to preload. It runs ahead of m_MonsterIDListIndex because
        /// preloading happens before the steps spawn anything.
        /// </summary>
        private int m_PreLoadMonsterIndex = 0;
        /// <summary>
        /// First-in, first-out queue of preloaded monster character IDs.
        /// AddOneLogicStepMonsterBeforeBorn always takes the head and tops the queue up by one when
        /// it is empty.
        /// </summary>
        private List<uint> m_PreLoadMonsterID = new List<uint>();

        public bool TimeLimitRoom
        {
            get{return m_bTimeLimitRoom;}
        }

        public int MapID
        {
            get{return m_MapID;}
        }

        public DataRoom RoomData
        {
            get { return Data; }
        }

        /// <summary>
        /// When false, Update does nothing. ClientCreateSingleRoom and SetInactive clear it, and
        /// nothing in this class sets it to true.
        /// </summary>
        public bool m_bActive = false;
        /// <summary>
        /// Static, so it is shared by every instance. It is true only while
        /// PreLoadHideMonsterCharacterAndEffect is playing its collected effects.
        /// </summary>
        public static bool EffectPreLoading = false;

        /// <summary>
        /// Pairs a step's configured StepID with its table row.
        /// </summary>
        public struct LogicStepStr
        {
            public int stepindex;
            public DataRoomstep stepdata;
        }
        /// <summary>
        /// Links an NPC's table ID, which the steps refer to, to the runtime character ID that
        /// CharacterManager assigned to it.
        /// </summary>
        public struct NpcIDStr
        {
            public int npcCsvId;
            public uint npcCharId;
        }
        /// <summary>
        /// One monster to spawn: its character ID, table ID, drop pack, full HP and level. The
        /// preload code copies these fields into a SnapShotMonsterData.
        /// </summary>
        public struct LogicMonsterStr
        {
            public uint monsterID;
            public uint csvID;
            public uint droppackID;
            public uint MaxHP;
            public uint Level;
        };
        /// <summary>
        /// A preloaded monster scheduled to appear at (monsterPosx, monsterPosz) once Time.time
        /// reaches monsterBornTime.
        /// </summary>
        public struct MonsterBornStr
        {
            public bool shownWarning;	//是否已经显示过警告
            public uint monsterID;
            public float monsterBornTime;
            public float monsterPosx;
            public float monsterPosz;
        }

        /// <summary>
        /// Binds the room to its owning instance; SetOwner does the same after construction.
        /// </summary>
        public SingleRoom(SingleEctype ectype)
        {
            m_Ectype = ectype;
        }
        public void SetOwner(SingleEctype ectype)
        {
            m_Ectype = ectype;
        }
        /// <summary>
        /// Creates a room with no owner; see m_Ectype for what that disables.
        /// </summary>
        public SingleRoom()
        {
            m_Ectype = null;
        }
        /// <summary>
        /// Clears the room configuration, map, timer, step list and preload state. It leaves the
        /// monster list, NPC lists, kill counts and step position alone; Reset handles the per-run
        /// counters.
        /// </summary>
        public void Init()
        {
            m_MapID = 0;
            RemainTime = 0;
            Data = null;
            m_ExitObject = null;
            m_SingleRoomLogicStep.Clear();
            m_MonsterBornList.Clear();
            m_PreLoadMonsterID.Clear();
            m_PreLoadMonsterIndex = 0;
        }

        /// <summary>
        /// Same as Init, except that m_MapID and RemainTime keep their values.
        /// </summary>
        public void Release()
        {
            Data = null;
            m_ExitObject = null;
            m_SingleRoomLogicStep.Clear();
            m_MonsterBornList.Clear();
            m_PreLoadMonsterID.Clear();
            m_PreLoadMonsterIndex = 0;
        }

        /// <summary>
        /// Clears per-run state before the steps start: NPC and friend lists, kill counts, waypoint
        /// flags and step timers. It also sets the timer back to the room's FailTime, or to 0 when
        /// no room is loaded. The step list, monster list and preload queue are not touched.
        /// </summary>
        public void Reset()
        {
            m_MonsterCsv2Count.Clear();
            m_NpcIDList.Clear();
            m_NPCFriendList.Clear();

            m_ShowWayPoint = false;
            m_bStandingInWayPoint = false;
            m_StandingTime = 0;

            RemainTime = Data != null ? Data.FailTime : 0;

            // -1 keeps UpdateLogicStep idle until StartSingleRoomLogicStep sets the index to 0.
            m_CurrentLogicStepIndex = -1;
            m_LastStepTime = 0;
            m_BeforeLogicStepTime = 0;
            m_BeforeLogicStepPending = false;
            m_killedMonsterCsvID = 0;
            m_killedMonsterCount = 0;
            m_EctypeSuccessTime = 0;
        }
    
        /// <summary>
        /// Per-frame driver that does nothing unless m_bActive is set. The step logic runs first,
        /// then the exit object lookup, then the waypoint check.
        /// </summary>
        public void Update()
        {
            if (m_bActive)
            {
                // The countdown pauses while the map loading dialog is visible, so loading does
                // not use up the room's time limit.
                if (!DlgMapLoading.singleton.GetVisible)
                {
                    RemainTime -= Time.deltaTime;
                }
                UpdateLogicStep();
                // The exit object is looked up by a fixed name each frame until it exists. Once
                // found, it is hidden and moved to the waypoint's x and z while keeping its own
                // height.
                if (m_ExitObject == null && RoomData != null)
                {
                    m_ExitObject = GameObject.Find("chuansongdian");
                    if (m_ExitObject != null)
                    {
                        m_ExitObject.SetActive(false);
                        m_ExitObject.transform.position = new Vector3(Data.WayPointPosX, m_ExitObject.transform.position.y, Data.WayPointPosY);
                    }

                }

                if (m_ShowWayPoint)
                {
                    // Distance is measured on the ground plane only (x and z), against a radius of
                    // half WayPointAreaLength. With a length of 6, the player must be within 3
                    // units of the waypoint.
                    if (Vector2.Distance(new Vector2(PlayerRole.Instance.Pos.x, PlayerRole.Instance.Pos.z), new Vector2(Data.WayPointPosX, Data.WayPointPosY))
                        <= Data.WayPointAreaLength * 0.5f)
                    {
                        // While the player stays inside, pass handling repeats at most once every
                        // 2.5 s. This return skips the rest of the frame's Update.
                        if (m_bStandingInWayPoint && Time.time < m_StandingTime + m_StandInWayPointRetryPeriod)
                        {
                            return;
                        }
                        // Reaching the waypoint tells the owner the room may be passed. It also
                        // clears every monster, NPC and preload list, leaving them empty, and
                        // hides the go icon.
                        if (RoomData != null && RoomData.HaveWayPoint && m_Ectype != null)
                        {
                            m_Ectype.CanShowSingleEctypeRoomPass = true;

                            m_MonsterIDList.Clear();
                            m_MonsterIDListIndex = 0;

                            m_NpcIDList.Clear();
                            m_NPCFriendList.Clear();
                            m_MonsterCsv2Count.Clear();
                            m_MonsterBornList.Clear();
                            
                            m_PreLoadMonsterID.Clear();
                            m_PreLoadMonsterIndex = 0;

                            DlgJoyStick2Dynamic.singleton.ShowGoIcon(false);
                        }
                        // Stamped even when the room has no waypoint or no owner, so the retry
                        // timing still applies.
                        m_StandingTime = Time.time;
                        m_bStandingInWayPoint = true;
                    }
                    else
                    {
                        m_bStandingInWayPoint = false;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the room row for RoomID along with its map, timer and time-limit flag; IDs of 0 or
        /// less are ignored. When the lookup fails, Data becomes null and the other fields keep
        /// their previous values. The room is left inactive.
        /// </summary>
        public void ClientCreateSingleRoom(int RoomID)
        {
            if (RoomID <= 0)
            {
                return;
            }
            Data = DataRoomManager.Instance.GetDataByRoomID(RoomID);
            if (Data != null)
            {
                m_MapID = Data.MapID;
                RemainTime = Data.FailTime;
                // A FailTime of 0 means no time limit. For example, FailTime 120 gives a limited
                // room that starts with RemainTime 120.
                m_bTimeLimitRoom = (RemainTime == 0) ? false : true;
                m_bActive = false;
            }
        }

        /// <summary>
        /// Shows the exit object and the go icon. This happens only after Update has found the exit
        /// object, and only for rooms with a waypoint.
        /// </summary>
        public void OnClientSingleRoomPass()
        {
            if (m_ExitObject != null && RoomData != null && RoomData.HaveWayPoint)
            {
                DlgJoyStick2Dynamic.singleton.ShowGoIcon(true);
                m_ExitObject.SetActive(true);
            }
        }

        /// <summary>
        /// Stops the room: ends any running story, hides the go icon and clears all per-room lists,
        /// the step list included. Because m_CurrentLogicStepIndex then lies outside the emptied
        /// step list, UpdateLogicStep returns at once even if the room is reactivated without
        /// reloading its steps.
        /// </summary>
        public void SetInactive()
        {
            StoryManager.Instance.ForceEndStory();
            DlgJoyStick2Dynamic.singleton.ShowGoIcon(false);
            m_ShowWayPoint = false;
            m_bStandingInWayPoint = false;
            m_bTimeLimitRoom = false;
            m_bActive = false;
            m_ExitObject = null;
            m_MonsterIDList.Clear();
            m_MonsterIDListIndex = 0;
            m_MonsterCsv2Count.Clear();
            m_NpcIDList.Clear();
            m_NPCFriendList.Clear();
            m_SingleRoomLogicStep.Clear();
            m_MonsterBornList.Clear();
            m_PreLoadMonsterID.Clear();
            m_PreLoadMonsterIndex = 0;
        }

        /// <summary>
        /// Spawns the next not-yet-preloaded entry of m_MonsterIDList at (10000, 10000) and queues
        /// its character ID. It does nothing once every entry has been preloaded, and is called
        /// from AddOneLogicStepMonsterBeforeBorn when the preload queue runs dry.
        /// </summary>
        public void AddOnePreLoadHideMonsterCharacter()
        {
            if (m_PreLoadMonsterIndex >= m_MonsterIDList.Count)
            {
                return;
            }

            // HP starts at MaxHP; only the fields set below are filled in.
            SnapShotMonsterData protoMonsterData = new SnapShotMonsterData();
            protoMonsterData.m_dwCsvID = m_MonsterIDList[m_PreLoadMonsterIndex].csvID;
            protoMonsterData.m_fPosX = 10000f;
            protoMonsterData.m_fPosY = 10000f;
            protoMonsterData.m_dwHP = m_MonsterIDList[m_PreLoadMonsterIndex].MaxHP;
            protoMonsterData.m_dwHPMax = m_MonsterIDList[m_PreLoadMonsterIndex].MaxHP;
            protoMonsterData.m_dwID = m_MonsterIDList[m_PreLoadMonsterIndex].monsterID;
            protoMonsterData.m_wLevel = (ushort)m_MonsterIDList[m_PreLoadMonsterIndex].Level;
            // Random.value lies in [0, 1], so after truncation the seed is 0 to 1000; for example,
            // 0.4567 gives 456.
            protoMonsterData.m_dwRandomSeed = (uint)(UnityEngine.Random.value * 1000);

            // DropPackCSVId is set only when CharacterManager returns a monster, but the ID is
            // queued and the index advanced either way.
            Monster monster = CharacterManager.Instance.OnMonsterEnterSight(protoMonsterData);
            if (monster != null)
            {
                monster.DropPackCSVId = (int)m_MonsterIDList[m_PreLoadMonsterIndex].droppackID;
            }

            m_PreLoadMonsterID.Add(protoMonsterData.m_dwID);
            m_PreLoadMonsterIndex++;
        }

        /// <summary>
        /// Spawns enough monsters and NPCs at (10000, 10000) for the busiest step, then plays once
        /// every effect the room may need: monster birth, AI skill, player, pet, friend, story,
        /// buff and death effects, plus sample fly texts and boss talk. The first preloaded monster
        /// is the source and target of these effects. If no monster was preloaded, the effect and
        /// fly-text parts are skipped, but NPC creation and pet talk still run. Expects the step
        /// list and monster list to be filled already.
        /// </summary>
        public void PreLoadHideMonsterCharacterAndEffect()
        {
            // Largest number of non-zero monster slots in any single step; steps with 3, 7 and 5
            // monsters give 7.
            int preloadingMonsterNum = 0;
            uint MonsterIDForFlyText = 0;
            for (int i = 0; i < m_SingleRoomLogicStep.Count; ++i)
            {
                int cnt0 = m_SingleRoomLogicStep[i].stepdata.Monster1_ID != 0 ? 1 : 0;
                int cnt1 = m_SingleRoomLogicStep[i].stepdata.Monster2_ID != 0 ? 1 : 0;
                int cnt2 = m_SingleRoomLogicStep[i].stepdata.Monster3_ID != 0 ? 1 : 0;
                int cnt3 = m_SingleRoomLogicStep[i].stepdata.Monster4_ID != 0 ? 1 : 0;
                int cnt4 = m_SingleRoomLogicStep[i].stepdata.Monster5_ID != 0 ? 1 : 0;
                int cnt5 = m_SingleRoomLogicStep[i].stepdata.Monster6_ID != 0 ? 1 : 0;
                int cnt6 = m_SingleRoomLogicStep[i].stepdata.Monster7_ID != 0 ? 1 : 0;
                int cnt7 = m_SingleRoomLogicStep[i].stepdata.Monster8_ID != 0 ? 1 : 0;
                int cnt8 = m_SingleRoomLogicStep[i].stepdata.Monster9_ID != 0 ? 1 : 0;
                int cnt9 = m_SingleRoomLogicStep[i].stepdata.Monster10_ID != 0 ? 1 : 0;
                int count = cnt0 + cnt1 + cnt2 + cnt3 + cnt4 + cnt5 + cnt6 + cnt7 + cnt8 + cnt9;
                if (count > preloadingMonsterNum)
                {
                    preloadingMonsterNum = count;
                }
            }
            // Preloads only when the list holds at least that many monsters; otherwise nothing is
            // preloaded here and MonsterIDForFlyText stays 0. Each pass of the loop does for index
            // i what AddOnePreLoadHideMonsterCharacter does for m_PreLoadMonsterIndex.
            if (preloadingMonsterNum <= m_MonsterIDList.Count)
            {
                for (int i = 0; i < preloadingMonsterNum; i++)
                {
                    SnapShotMonsterData protoMonsterData = new SnapShotMonsterData();
                    protoMonsterData.m_dwCsvID = m_MonsterIDList[i].csvID;
                    protoMonsterData.m_fPosX = 10000f;
                    protoMonsterData.m_fPosY = 10000f;
                    protoMonsterData.m_dwHP = m_MonsterIDList[i].MaxHP;
                    protoMonsterData.m_dwHPMax = m_MonsterIDList[i].MaxHP;
                    protoMonsterData.m_dwID = m_MonsterIDList[i].monsterID;
                    protoMonsterData.m_wLevel = (ushort)m_MonsterIDList[i].Level;
                    protoMonsterData.m_dwRandomSeed = (uint)(UnityEngine.Random.value * 1000);

                    Monster monster = CharacterManager.Instance.OnMonsterEnterSight(protoMonsterData);
                    if (monster != null)
                    {
                        monster.DropPackCSVId = (int)m_MonsterIDList[i].droppackID;
                    }

                    m_PreLoadMonsterID.Add(protoMonsterData.m_dwID);
                    m_PreLoadMonsterIndex++;
                    // The first preloaded monster becomes the anchor for every effect and fly text
                    // played below.
                    if (i == 0)
                    {
                        MonsterIDForFlyText = protoMonsterData.m_dwID;
                    }
                }
            }

            // The flag stays raised until every collected effect has been played further down.
            EffectPreLoading = true;
            // Effect IDs are gathered without duplicates and played in one batch near the end, and
            // zero IDs are never added. AIIdCache can contain 0, because AI IDs are not filtered.
            List<int> EffectIDCache = new List<int>();
            List<int> AIIdCache = new List<int>();
            for (int i = 0; i < m_MonsterIDList.Count; i++)
            {
                DataMonster TempDataMonster = DataMonsterManager.Instance.GetDataByMonsterID((int)(m_MonsterIDList[i].csvID));
                if (TempDataMonster != null)
                {
                    if (TempDataMonster.BornEffect != 0 && !EffectIDCache.Contains(TempDataMonster.BornEffect))
                    {
                        EffectIDCache.Add(TempDataMonster.BornEffect);
                    }
                    if (!AIIdCache.Contains(TempDataMonster.AI))
                    {
                        AIIdCache.Add(TempDataMonster.AI);
                    }
                }
            }
            // Collects the non-zero action IDs from all five action columns of every template row
            // for the collected AI IDs, without duplicates.
            List<int> ActionIDCache = new List<int>();
            for (int i = 0; i < AIIdCache.Count;i++)
            {
                List<DataAitemplate> TempAItemplate = AITemplateManager.Instance.GetAITemplate(AIIdCache[i]);
                if (TempAItemplate != null)
                {
                    for (int j = 0; j < TempAItemplate.Count; j++)
                    {
                        if (TempAItemplate[j].Action1 != 0 && !ActionIDCache.Contains(TempAItemplate[j].Action1))
                        {
                            ActionIDCache.Add(TempAItemplate[j].Action1);
                        }
                        if (TempAItemplate[j].Action2 != 0 && !ActionIDCache.Contains(TempAItemplate[j].Action2))
                        {
                            ActionIDCache.Add(TempAItemplate[j].Action2);
                        }
                        if (TempAItemplate[j].Action3 != 0 && !ActionIDCache.Contains(TempAItemplate[j].Action3))
                        {
                            ActionIDCache.Add(TempAItemplate[j].Action3);
                        }
                        if (TempAItemplate[j].Action4 != 0 && !ActionIDCache.Contains(TempAItemplate[j].Action4))
                        {
                            ActionIDCache.Add(TempAItemplate[j].Action4);
                        }
                        if (TempAItemplate[j].Action5 != 0 && !ActionIDCache.Contains(TempAItemplate[j].Action5))
                        {
                            ActionIDCache.Add(TempAItemplate[j].Action5);
                        }
                    }
                }
            }
            for (int i = 0; i < ActionIDCache.Count; i++)
            {
                DataAiaction TempAction = DataAiactionManager.Instance.GetDataByActionID(ActionIDCache[i]);
                if (TempAction != null)
                {
                    // Only UseSkill actions contribute effects here, with Param1 and Param2 taken
                    // as skill ID and level.
                    if (TempAction.ActionType != "UseSkill")
                    {
                        continue;
                    }
                    Skill skill = SkillManager.Instance.GetSkill(TempAction.Param1, TempAction.Param2);
                    if (skill != null)
                    {
                        if (skill.Data.SkillEffect != 0 && !EffectIDCache.Contains(skill.Data.SkillEffect))
                        {
                            EffectIDCache.Add(skill.Data.SkillEffect);
                        }
                        if (skill.Data.TargetEffect != 0 && !EffectIDCache.Contains(skill.Data.TargetEffect))
                        {
                            EffectIDCache.Add(skill.Data.TargetEffect);
                        }
                        // A skill with a bomb action also adds that action's effect.
                        if (skill.Data.BombActID != 0)
                        {
                            DataBombaction TempBombAction = DataBombactionManager.Instance.GetDataByActionID(skill.Data.BombActID);
                            if (TempBombAction != null)
                            {
                                if (TempBombAction.EffectID != 0 && !EffectIDCache.Contains(TempBombAction.EffectID))
                                {
                                    EffectIDCache.Add(TempBombAction.EffectID);
                                }
                            }
                        }
                    }
                }
            }

            // Creates an NPC for each step that names one, places it at (10000, 10000) and records
            // it in m_NpcIDList. RunOnceLogicStep later finds it by table ID and moves it into
            // place instead of creating a new one. Two steps with the same CreateNpcID produce two
            // NPCs here.
            for (int i = 0; i < m_SingleRoomLogicStep.Count; i++)
            {
                if (m_SingleRoomLogicStep[i].stepdata.CreateNpcID != 0)
                {
                    uint oNpcID = CharacterManager.Instance.GetOneValidCharacterID();
                    Character oNpceNew = CharacterManager.Instance.AddCharacter(oNpcID, (int)CharacterType.Npc);

                    if (oNpceNew != null && oNpceNew.IsNpc())
                    {
                        oNpceNew.ResetManager();
                        oNpceNew.VerifyPos(10000f, 10000f);
                        Npc oState = (oNpceNew as Npc);
                        if (oState != null)
                        {
                            oState.CsvId = m_SingleRoomLogicStep[i].stepdata.CreateNpcID;
                            // NpcDir is an index into Define.NpcDirList; out-of-range values leave
                            // the rotation as it was.
                            if (m_SingleRoomLogicStep[i].stepdata.NpcDir >= 0
                                && m_SingleRoomLogicStep[i].stepdata.NpcDir < Define.NpcDirList.Length)
                            {
                                oState.Rotation = Define.NpcDirList[m_SingleRoomLogicStep[i].stepdata.NpcDir];
                            }
                            oState.RefreshProperty();
                        }

                        NpcIDStr oId;
                        oId.npcCsvId = oState.CsvId;
                        oId.npcCharId = oNpcID;
                        m_NpcIDList.Add(oId);
                    }
                }
            }

            // Everything from here to the end of this block plays effects directly on the first
            // preloaded monster, so it runs only when one exists.
            if (MonsterIDForFlyText != 0)
            {
                // Plays the cast, target and bomb effects of each skill the player knows.
                Dictionary<int, RoleSkillData> TempDic = RoleSkill.Instance.m_Skills;
                foreach (KeyValuePair<int, RoleSkillData> kvp in TempDic)
                {
                    if (kvp.Value != null)
                    {
                        RoleSkillData TempData = kvp.Value;
                        if (TempData != null)
                        {
                            EffectManager.Instance.PlayEffect(TempData.Base.Data.SkillEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                            EffectManager.Instance.PlayEffect(TempData.Base.Data.TargetEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                            if (TempData.Base.Data.BombActID != 0)
                            {
                                DataBombaction TempBombAction = DataBombactionManager.Instance.GetDataByActionID(TempData.Base.Data.BombActID);
                                if (TempBombAction != null)
                                {
                                    if (TempBombAction.EffectID != 0)
                                    {
                                        EffectManager.Instance.PlayEffect(TempBombAction.EffectID, MonsterIDForFlyText, MonsterIDForFlyText);
                                    }
                                }
                            }
                        }
                    }
                }

                // For each step, plays the friend dress and skill effects, learn-skill effects and
                // story effects for the friends, skill groups and story that RunOnceLogicStep will
                // set up for that step.
                for (int i = 0; i < m_SingleRoomLogicStep.Count; i++)
                {
                    if (m_SingleRoomLogicStep[i].stepdata.CreateFriend)
                    {
                        // Friend data is chosen by the player's profession. Its arrays are read in
                        // parallel at index j, so DressID and each SkillGroupID/Lv column must
                        // have at least as many entries as ArtificialType.
                        DataArtificial TempData = DataArtificialManager.Instance.GetDataByPlayerType(PlayerRole.Instance.Profession);
                        if (TempData != null)
                        {
                            for (int j = 0; j < TempData.ArtificialType.Count; j++)
                            {
                                DataDress theData = DataDressManager.Instance.GetDataByDressID(TempData.DressID[j]);
                                if (theData != null)
                                {
                                    if (theData.Effect != 0)
                                    {
                                        // Dress effects are played at the fixed position (10000,
                                        // 0, 10000) with 0 as the second argument, not on the
                                        // anchor monster.
                                        EffectManager.Instance.PlayEffect(theData.Effect, 0, new Vector3(10000f, 0, 10000f));
                                    }
                                }
                                // The five skill-group blocks that follow are identical apart from
                                // the group and level columns they read.
                                DataLearnskill TempLearnSkill1 = RoleSkill.Instance.GetLearnSkill(TempData.ArtificialType[j], TempData.SkillGroupID1[j], TempData.SkillGroupLv1[j]);
                                if (TempLearnSkill1 != null)
                                {
                                    foreach (string strID in TempLearnSkill1.Skill)
                                    {
                                        int skillID = 0;
                                        int skillLv = 0;
                                        // Each entry of the learn-skill row is a string that
                                        // GetSkillIDLevelByString splits into skill ID and level;
                                        // entries it rejects are skipped.
                                        if (RoleSkill.Instance.GetSkillIDLevelByString(strID, ref skillID, ref skillLv))
                                        {
                                            Skill skill = SkillManager.Instance.GetSkill(skillID, skillLv);
                                            if (skill != null)
                                            {
                                                EffectManager.Instance.PlayEffect(skill.Data.SkillEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                                EffectManager.Instance.PlayEffect(skill.Data.TargetEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                                if (skill.Data.BombActID != 0)
                                                {
                                                    DataBombaction TempBombAction = DataBombactionManager.Instance.GetDataByActionID(skill.Data.BombActID);
                                                    if (TempBombAction != null)
                                                    {
                                                        if (TempBombAction.EffectID != 0)
                                                        {
                                                            EffectManager.Instance.PlayEffect(TempBombAction.EffectID, MonsterIDForFlyText, MonsterIDForFlyText);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                DataLearnskill TempLearnSkill2 = RoleSkill.Instance.GetLearnSkill(TempData.ArtificialType[j], TempData.SkillGroupID2[j], TempData.SkillGroupLv2[j]);
                                if (TempLearnSkill2 != null)
                                {
                                    foreach (string strID in TempLearnSkill2.Skill)
                                    {
                                        int skillID = 0;
                                        int skillLv = 0;
                                        if (RoleSkill.Instance.GetSkillIDLevelByString(strID, ref skillID, ref skillLv))
                                        {
                                            Skill skill = SkillManager.Instance.GetSkill(skillID, skillLv);
                                            if (skill != null)
                                            {
                                                EffectManager.Instance.PlayEffect(skill.Data.SkillEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                                EffectManager.Instance.PlayEffect(skill.Data.TargetEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                                if (skill.Data.BombActID != 0)
                                                {
                                                    DataBombaction TempBombAction = DataBombactionManager.Instance.GetDataByActionID(skill.Data.BombActID);
                                                    if (TempBombAction != null)
                                                    {
                                                        if (TempBombAction.EffectID != 0)
                                                        {
                                                            EffectManager.Instance.PlayEffect(TempBombAction.EffectID, MonsterIDForFlyText, MonsterIDForFlyText);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                DataLearnskill TempLearnSkill3 = RoleSkill.Instance.GetLearnSkill(TempData.ArtificialType[j], TempData.SkillGroupID3[j], TempData.SkillGroupLv3[j]);
                                if (TempLearnSkill3 != null)
                                {
                                    foreach (string strID in TempLearnSkill3.Skill)
                                    {
                                        int skillID = 0;
                                        int skillLv = 0;
                                        if (RoleSkill.Instance.GetSkillIDLevelByString(strID, ref skillID, ref skillLv))
                                        {
                                            Skill skill = SkillManager.Instance.GetSkill(skillID, skillLv);
                                            if (skill != null)
                                            {
                                                EffectManager.Instance.PlayEffect(skill.Data.SkillEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                                EffectManager.Instance.PlayEffect(skill.Data.TargetEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                                if (skill.Data.BombActID != 0)
                                                {
                                                    DataBombaction TempBombAction = DataBombactionManager.Instance.GetDataByActionID(skill.Data.BombActID);
                                                    if (TempBombAction != null)
                                                    {
                                                        if (TempBombAction.EffectID != 0)
                                                        {
                                                            EffectManager.Instance.PlayEffect(TempBombAction.EffectID, MonsterIDForFlyText, MonsterIDForFlyText);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                DataLearnskill TempLearnSkill4 = RoleSkill.Instance.GetLearnSkill(TempData.ArtificialType[j], TempData.SkillGroupID4[j], TempData.SkillGroupLv4[j]);
                                if (TempLearnSkill4 != null)
                                {
                                    foreach (string strID in TempLearnSkill4.Skill)
                                    {
                                        int skillID = 0;
                                        int skillLv = 0;
                                        if (RoleSkill.Instance.GetSkillIDLevelByString(strID, ref skillID, ref skillLv))
                                        {
                                            Skill skill = SkillManager.Instance.GetSkill(skillID, skillLv);
                                            if (skill != null)
                                            {
                                                EffectManager.Instance.PlayEffect(skill.Data.SkillEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                                EffectManager.Instance.PlayEffect(skill.Data.TargetEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                                if (skill.Data.BombActID != 0)
                                                {
                                                    DataBombaction TempBombAction = DataBombactionManager.Instance.GetDataByActionID(skill.Data.BombActID);
                                                    if (TempBombAction != null)
                                                    {
                                                        if (TempBombAction.EffectID != 0)
                                                        {
                                                            EffectManager.Instance.PlayEffect(TempBombAction.EffectID, MonsterIDForFlyText, MonsterIDForFlyText);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                DataLearnskill TempLearnSkill5 = RoleSkill.Instance.GetLearnSkill(TempData.ArtificialType[j], TempData.SkillGroupID5[j], TempData.SkillGroupLv5[j]);
                                if (TempLearnSkill5 != null)
                                {
                                    foreach (string strID in TempLearnSkill5.Skill)
                                    {
                                        int skillID = 0;
                                        int skillLv = 0;
                                        if (RoleSkill.Instance.GetSkillIDLevelByString(strID, ref skillID, ref skillLv))
                                        {
                                            Skill skill = SkillManager.Instance.GetSkill(skillID, skillLv);
                                            if (skill != null)
                                            {
                                                EffectManager.Instance.PlayEffect(skill.Data.SkillEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                                EffectManager.Instance.PlayEffect(skill.Data.TargetEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                                if (skill.Data.BombActID != 0)
                                                {
                                                    DataBombaction TempBombAction = DataBombactionManager.Instance.GetDataByActionID(skill.Data.BombActID);
                                                    if (TempBombAction != null)
                                                    {
                                                        if (TempBombAction.EffectID != 0)
                                                        {
                                                            EffectManager.Instance.PlayEffect(TempBombAction.EffectID, MonsterIDForFlyText, MonsterIDForFlyText);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Effects of the skill group this step will teach the player.
                    if (m_SingleRoomLogicStep[i].stepdata.LearnSkillGroupID != 0 && m_SingleRoomLogicStep[i].stepdata.LearnSkillGroupLv != 0)
                    {
                        DataLearnskill TempLearnSkill = RoleSkill.Instance.GetLearnSkill(PlayerRole.Instance.Profession, m_SingleRoomLogicStep[i].stepdata.LearnSkillGroupID, m_SingleRoomLogicStep[i].stepdata.LearnSkillGroupLv);
                        if (TempLearnSkill != null)
                        {
                            foreach (string strID in TempLearnSkill.Skill)
                            {
                                int skillID = 0;
                                int skillLv = 0;
                                if (RoleSkill.Instance.GetSkillIDLevelByString(strID, ref skillID, ref skillLv))
                                {
                                    Skill skill = SkillManager.Instance.GetSkill(skillID, skillLv);
                                    if (skill != null)
                                    {
                                        EffectManager.Instance.PlayEffect(skill.Data.SkillEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                        EffectManager.Instance.PlayEffect(skill.Data.TargetEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                        if (skill.Data.BombActID != 0)
                                        {
                                            DataBombaction TempBombAction = DataBombactionManager.Instance.GetDataByActionID(skill.Data.BombActID);
                                            if (TempBombAction != null)
                                            {
                                                if (TempBombAction.EffectID != 0)
                                                {
                                                    EffectManager.Instance.PlayEffect(TempBombAction.EffectID, MonsterIDForFlyText, MonsterIDForFlyText);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Effects listed in the step's story row; IDs of 0 are skipped.
                    if (m_SingleRoomLogicStep[i].stepdata.StoryID != 0)
                    {
                        DataStory TempData = DataStoryManager.Instance.GetDataByStoryID(m_SingleRoomLogicStep[i].stepdata.StoryID);
                        for (int j = 0; j < TempData.Effect.Count; j++)
                        {
                            if (TempData.Effect[j] != 0)
                            {
                                EffectManager.Instance.PlayEffect(TempData.Effect[j], MonsterIDForFlyText, MonsterIDForFlyText);
                            }
                        }
                    }
                }

                // Skill effects of every pet in the player's pet list.
                for (int i = 0; i < RolePetNew.Instance.m_PetList.Count; i++)
                {
                    RoleSkillData TempData = RolePetNew.Instance.m_PetList[i].m_PetSkillData;
                    if (TempData != null)
                    {
                        EffectManager.Instance.PlayEffect(TempData.Base.Data.SkillEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                        EffectManager.Instance.PlayEffect(TempData.Base.Data.TargetEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                        if (TempData.Base.Data.BombActID != 0)
                        {
                            DataBombaction TempBombAction = DataBombactionManager.Instance.GetDataByActionID(TempData.Base.Data.BombActID);
                            if (TempBombAction != null)
                            {
                                if (TempBombAction.EffectID != 0)
                                {
                                    EffectManager.Instance.PlayEffect(TempBombAction.EffectID, MonsterIDForFlyText, MonsterIDForFlyText);
                                }
                            }
                        }
                    }
                }

                // The same effect ID is played at a vanishing NPC's position in RunOnceLogicStep.
                EffectManager.Instance.PlayEffect(19044, MonsterIDForFlyText, MonsterIDForFlyText);

                // Burst and back effects from every DataDevilbase row are added to the cache,
                // whatever the room.
                for (int i = 0; i < DataDevilbaseManager.Instance.DataList.Count; i++)
                {
                    if (DataDevilbaseManager.Instance.DataList[i].BurstEffect != 0 && !EffectIDCache.Contains(DataDevilbaseManager.Instance.DataList[i].BurstEffect))
                    {
                        EffectIDCache.Add(DataDevilbaseManager.Instance.DataList[i].BurstEffect);
                    }
                    if (DataDevilbaseManager.Instance.DataList[i].BackEffect != 0 && !EffectIDCache.Contains(DataDevilbaseManager.Instance.DataList[i].BackEffect))
                    {
                        EffectIDCache.Add(DataDevilbaseManager.Instance.DataList[i].BackEffect);
                    }
                }
                for (int i = 0; i < m_MonsterIDList.Count; i++)
                {
                    DataMonster TempDataMonster = DataMonsterManager.Instance.GetDataByMonsterID((int)(m_MonsterIDList[i].csvID));
                    if (TempDataMonster != null)
                    {
                        // The Triggered* and TriggerHP arrays are read at the same index j, from
                        // last to first, so they must be at least as long as TriggeredBuffID.
                        // Entries with a TriggerHP of 0 are ignored.
                        for (int j = TempDataMonster.TriggeredBuffID.Length - 1; j >= 0; j--)
                        {
                            if (TempDataMonster.TriggerHP[j] != 0)
                            {
                                int tempSkillID = TempDataMonster.TriggeredSkillID[j];
                                int tempSkillLev = TempDataMonster.TriggeredSkillLv[j];
                                string tempStr = TempDataMonster.TriggeredText[j];
                                // A text of "0" counts as no text.
                                if (!string.IsNullOrEmpty(tempStr) && tempStr != "0")
                                {
                                    DlgFlyText.singleton.AddSystemInfo(tempStr);
                                }
                                if (tempSkillID != 0 && tempSkillLev != 0)
                                {
                                    Skill TempSkill = SkillManager.Instance.GetSkill(tempSkillID, tempSkillLev);
                                    if (TempSkill != null)
                                    {
                                        EffectManager.Instance.PlayEffect(TempSkill.Data.SkillEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                        EffectManager.Instance.PlayEffect(TempSkill.Data.TargetEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                                        if (TempSkill.Data.BombActID != 0)
                                        {
                                            DataBombaction TempBombAction = DataBombactionManager.Instance.GetDataByActionID(TempSkill.Data.BombActID);
                                            if (TempBombAction != null)
                                            {
                                                if (TempBombAction.EffectID != 0)
                                                {
                                                    EffectManager.Instance.PlayEffect(TempBombAction.EffectID, MonsterIDForFlyText, MonsterIDForFlyText);
                                                }
                                            }
                                        }
                                    }
                                }
                                if (TempDataMonster.TriggeredBuffID[j] != 0)
                                {
                                    DataBuff BuffdataTemp = DataBuffManager.Instance.GetDataByBuffID(TempDataMonster.TriggeredBuffID[j]);
                                    if (BuffdataTemp != null && BuffdataTemp.Effect != 0 && !EffectIDCache.Contains(BuffdataTemp.Effect))
                                    {
                                        EffectIDCache.Add(BuffdataTemp.Effect);
                                    }
                                }
                            }
                        }
                        if (TempDataMonster.IntervalBuffID != 0)
                        {
                            DataBuff BuffdataTemp = DataBuffManager.Instance.GetDataByBuffID(TempDataMonster.IntervalBuffID);
                            if (BuffdataTemp != null && BuffdataTemp.Effect != 0 && !EffectIDCache.Contains(BuffdataTemp.Effect))
                            {
                                EffectIDCache.Add(BuffdataTemp.Effect);
                            }
                        }
                        if (TempDataMonster.DeathEffect != 0)
                        {
                            EffectManager.Instance.PlayEffect(TempDataMonster.DeathEffect, MonsterIDForFlyText, MonsterIDForFlyText);
                        }

                        // Four blank system info lines follow each monster that is found in the
                        // table.
                        DlgFlyText.singleton.AddSystemInfo(" ");
                        DlgFlyText.singleton.AddSystemInfo(" ");
                        DlgFlyText.singleton.AddSystemInfo(" ");
                        DlgFlyText.singleton.AddSystemInfo(" ");
                    }
                }

                // This effect goes through PlayUIEffect with a fixed position rather than being
                // played on the anchor monster.
                EffectManager.Instance.PlayUIEffect(12009, new Vector3(10000, 10000, 0));
            }

            // Plays each cached effect once on the anchor monster. An effect whose Life is 0 gets
            // SetParam(1f, 0) right after it starts; others are left unchanged.
            if (MonsterIDForFlyText != 0)
            {
                for (int i = 0; i < EffectIDCache.Count; i++)
                {
                    if (EffectIDCache[i] != 0)
                    {
                        int tempHandle = EffectManager.Instance.PlayEffect(EffectIDCache[i], MonsterIDForFlyText, MonsterIDForFlyText);
                        Effect TempEffect = EffectManager.Instance.GetEffect(tempHandle);
                        if (TempEffect != null)
                        {
                            if (TempEffect.Data.Life == 0f)
                            {
                                TempEffect.SetParam(1f, 0);
                            }
                        }
                    }
                }
            }
            // Lowered only after the batch, so every PlayEffect call above ran with the flag set.
            EffectPreLoading = false;
            EffectIDCache.Clear();

            // Preloads the head texture of the first boss-type monster in the list and shows the
            // target dialog; the break stops at that first boss.
            if (MonsterIDForFlyText != 0)
            {
                for (int i = 0; i < m_MonsterIDList.Count; i++)
                {
                    DataMonster TempDataMonster = DataMonsterManager.Instance.GetDataByMonsterID((int)(m_MonsterIDList[i].csvID));
                    if (TempDataMonster != null)
                    {
                        if (TempDataMonster.MonsterType == ClientConstant.MonsterType[(int)(EnumMonsterType.Boss)])
                        {
                            DlgTargetDynamic.singleton.PreLoadTargetHeadTexture(TempDataMonster.TargetHead);
                            DlgTargetDynamic.singleton.SetVisible(true);
                            break;
                        }
                    }
                }

                // Plays the player's hurt animation once, without blending.
                if (PlayerRole.Instance.AnimationMgr != null)
                {
                    PlayerRole.Instance.AnimationMgr.PlayAnimationWithoutBlend("hurt", AnimationManager.AnimationPriority.Highest, WrapMode.Once, false);
                }

                // Adds fly texts of each kind and colour to PlayerRole.Instance: 2 × 2 dodge
                // texts, 2 × 3 crit texts, 5 cure texts and 4 × 6 damage texts, 39 in all. The
                // numeric texts contain each of the ten digits.
                for (int i = 0; i < 2; ++i)  //nAvoidHurt
                {
                    DlgFlyText.singleton.AddFlyText(DlgFlyText.MonsterHurtColor + LocalString.Instance.Get("LocalName_Dodge"), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Dodge);
                    DlgFlyText.singleton.AddFlyText(DlgFlyText.PlayerHurtColor + LocalString.Instance.Get("LocalName_Dodge"), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Dodge);
                }

                for (int i = 0; i < 2; ++i)  //isCried
                {
                    DlgFlyText.singleton.AddFlyText(DlgFlyText.PlayerCritColor + LocalString.Instance.Get("LocalName_CriticalOdds") + "-1234567890", PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Crit);
                    DlgFlyText.singleton.AddFlyText(DlgFlyText.MonsterCritColor + LocalString.Instance.Get("LocalName_CriticalOdds") + "-1234567890", PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Crit);
                    DlgFlyText.singleton.AddFlyText(DlgFlyText.PetCritColor + LocalString.Instance.Get("LocalName_CriticalOdds") + "-1234567890", PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Crit);
                }

                for (int i = 0; i < 5; ++i)  //Cure
                {
                    DlgFlyText.singleton.AddFlyText("+1234567890", PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Cure);
                }

                // DamageFlyDelay is forced to 0 only for the damage texts and restored afterwards.
                // The restore must stay after the loop, or later damage texts would keep a delay
                // of 0.
                float tempDelay = GameConfig.Instance.DamageFlyDelay;
                GameConfig.Instance.DamageFlyDelay = 0f;
                for (int i = 0; i < 4; ++i)  //HP MP DP     
                {
                    DlgFlyText.singleton.AddFlyText(DlgFlyText.PlayerHurtColor + "1234567890", PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Damage, true);
                    DlgFlyText.singleton.AddFlyText(DlgFlyText.PlayerHurtColor + "1234567890", PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Damage, false);
                    DlgFlyText.singleton.AddFlyText(DlgFlyText.MonsterHurtColor + "1234567890", PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Damage, true);
                    DlgFlyText.singleton.AddFlyText(DlgFlyText.MonsterHurtColor + "1234567890", PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Damage, false);
                    DlgFlyText.singleton.AddFlyText(DlgFlyText.PetHurtColor + "1234567890", PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Damage, true);
                    DlgFlyText.singleton.AddFlyText(DlgFlyText.PetHurtColor + "1234567890", PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Damage, false);
                }
                GameConfig.Instance.DamageFlyDelay = tempDelay;

                // Shows the hit counter twice, with two different values.
                DlgJoyStick2.singleton.ShowHitInfo(12340);
                DlgJoyStick2.singleton.ShowHitInfo(56789);

                if (MonsterIDForFlyText != 0)
                {
                    // For each boss-type monster, shows every triggered text that is non-empty and
                    // has a non-zero TriggerHP as boss talk on the anchor monster, then hides the
                    // boss talk.
                    string TempMonsterTalk = string.Empty;
                    for (int i = 0; i < m_MonsterIDList.Count; i++)
                    {
                        DataMonster TempDataMonster = DataMonsterManager.Instance.GetDataByMonsterID((int)(m_MonsterIDList[i].csvID));
                        if (TempDataMonster != null)
                        {
                            if (TempDataMonster.MonsterType == ClientConstant.MonsterType[(int)(EnumMonsterType.Boss)])
                            {
                                for (int j = TempDataMonster.TriggeredBuffID.Length - 1; j >= 0; j--)
                                {
                                    TempMonsterTalk = TempDataMonster.TriggeredText[j];
                                    if (TempDataMonster.TriggerHP[j] != 0 && !string.IsNullOrEmpty(TempMonsterTalk) && TempMonsterTalk != "0")
                                    {
                                        DlgHeadInfo.singleton.ShowBossTalk(TempMonsterTalk, MonsterIDForFlyText);
                                    }
                                }
                            }
                        }
                    }
                    DlgHeadInfo.singleton.HideBossTalk();
                }
            }

            // Shows every normal and fighting pet talk line, then hides the pet talk. This runs
            // even when no monster was preloaded.
            if (RolePetNew.Instance.m_NormalPettalkList.Count > 0 || RolePetNew.Instance.m_FightPettalkList.Count > 0)
            {
                for (int i = 0; i < RolePetNew.Instance.m_NormalPettalkList.Count; i++)
                {
                    DlgHeadInfo.singleton.ShowPetTalk(RolePetNew.Instance.m_NormalPettalkList[i].Talk);
                }

                for (int i = 0; i < RolePetNew.Instance.m_FightPettalkList.Count; i++)
                {
                    DlgHeadInfo.singleton.ShowPetTalk(RolePetNew.Instance.m_FightPettalkList[i].Talk);
                }

                DlgHeadInfo.singleton.HidePetTalk();
            }
            
        }

        /// <summary>
        /// Rebuilds the step list for roomid from DataRoomstepManager, keeping its order. stepindex
        /// copies each row's StepID, but steps are run by list position.
        /// </summary>
        public void ClientResetSingleRoomLogicStep(int roomid)
        {
            m_SingleRoomLogicStep.Clear();
            List<DataRoomstep> SingleRoomLogicStep = DataRoomstepManager.Instance.GetDataListByRoomID(roomid);
            for (int i = 0; i < SingleRoomLogicStep.Count; ++i)
            {
                LogicStepStr steptemp;
                steptemp.stepindex = SingleRoomLogicStep[i].StepID;
                steptemp.stepdata = SingleRoomLogicStep[i];
                m_SingleRoomLogicStep.Add(steptemp);
            }
        }

        /// <summary>
        /// Starts step 0: converts its DelayTime from milliseconds to seconds and enters the
        /// pre-step phase. It requires a non-empty step list and a loaded Data row.
        /// </summary>
        public void StartSingleRoomLogicStep()
        {
            m_CurrentLogicStepIndex = 0;
            m_BeforeLogicStepTime = m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.DelayTime * 0.001f;
            m_BeforeLogicStepPending = true;
            m_LastStepTime = UnityEngine.Time.time;

            // If the player is more than 0.1 units from the room's start point on x or z, they are
            // moved there and an error is logged. A player at x 3.05 with StartPosX 3 stays where
            // they are.
            if (Math.Abs(PlayerRole.Instance.Pos.x - Data.StartPosX) > 0.1f
                || Math.Abs(PlayerRole.Instance.Pos.z - Data.StartPosY) > 0.1f)
            {
                PlayerRole.Instance.VerifyPos(Data.StartPosX, Data.StartPosY);
                MyDebuger.LogError("PlayerRole's position do not match room's Start position");
                m_Log.Error("PlayerRole's position do not match room's Start position");
            }
        }

        /// <summary>
        /// Runs step 0 when the pre-step phase allows it: at once for NEXTROUND_AFTER_IMMEDATELY,
        /// or for NEXTROUND_AFTER_TIME once the countdown reaches 0 or below (a 1.5 s delay runs
        /// after about 1.5 s of unpaused frames). Other conditions do nothing here. Zeroing the
        /// countdown, together with RunOnceLogicStep clearing the pending flag, ends the pre-step
        /// phase.
        /// </summary>
        private void UpdateBeforeLogicStep()
        {
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Condition == (int)EConditionType.NEXTROUND_AFTER_IMMEDATELY)
            {
                m_BeforeLogicStepTime = 0;
                RunOnceLogicStep();
            }
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Condition == (int)EConditionType.NEXTROUND_AFTER_TIME
                && m_BeforeLogicStepTime <= 0)
            {
                m_BeforeLogicStepTime = 0;
                RunOnceLogicStep();
            }
        }

        /// <summary>
        /// Reports whether the room has failed and records the reason on SingleEctype. The checks
        /// run in order and the first match wins: the instance's overall time against its fail time
        /// for normal instances, then this room's own time limit, then death when no revives are
        /// allowed (ReliveTime 0).
        /// </summary>
        public bool CheckSingleRoomFailed()
        {
            if (Ectype.Instance.IsNormalEctype() && SingleEctype.Instance.SingleEctypeTime > Ectype.Instance.GetFailTime())
            {
                SingleEctype.Instance.SingleEctypeFailReason = EMsgResult.WM_ECTYPE_TIMEOUT;
                return true;
            }
            // RemainTime of exactly 0 does not fail; it must drop below 0.
            if (m_bTimeLimitRoom && RemainTime < 0)
            {
                SingleEctype.Instance.SingleEctypeFailReason = EMsgResult.WM_ECTYPE_TIMEOUT;
                return true;
            }
            if (Ectype.Instance.ReliveTime == 0 && PlayerRole.Instance.IsDead())
            {
                SingleEctype.Instance.SingleEctypeFailReason = EMsgResult.WM_ECTYPE_FAILED_DEADLIMIT;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Schedules the head of the preload queue to appear at (posx, posz) after the current
        /// step's CreateMonsterDelay in milliseconds; at Time.time 12.0 with a delay of 500, the
        /// born time is 12.5. If the queue is empty, one more monster is preloaded first. If every
        /// monster has already been preloaded, nothing is scheduled.
        /// </summary>
        private void AddOneLogicStepMonsterBeforeBorn(uint csvid, float posx, float posz)
        {
            MonsterBornStr monsterstruct = new MonsterBornStr();
			monsterstruct.shownWarning = false;

            if (m_PreLoadMonsterID.Count <= 0)
            {
                AddOnePreLoadHideMonsterCharacter();
            }

            if (m_PreLoadMonsterID.Count > 0)
            {
                monsterstruct.monsterID = m_PreLoadMonsterID[0];
                monsterstruct.monsterBornTime = UnityEngine.Time.time
					+ m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.CreateMonsterDelay * 0.001f;
                monsterstruct.monsterPosx = posx;
                monsterstruct.monsterPosz = posz;

                Character NewCharacter = CharacterManager.Instance.GetCharacter(monsterstruct.monsterID);
                if (NewCharacter != null)
                {
                    // Nudges the waiting character by -1 on x and z; its real position is set when
                    // it is born.
                    NewCharacter.Pos = new Vector3(NewCharacter.Pos.x - 1f, NewCharacter.Pos.y, NewCharacter.Pos.z - 1f);
                }

                // The ID is removed from the queue and added to the born list in the same step, so
                // each preloaded ID is scheduled only once.
                m_PreLoadMonsterID.RemoveAt(0);
                m_MonsterBornList.Add(monsterstruct);
            }
        }

        /// <summary>
        /// Spawns the current step's monsters. Each of the ten slots with a non-zero ID takes the
        /// next m_MonsterIDList entry, in slot order, until the list runs out. A table ID that
        /// differs from the slot's ID is logged, but the entry is still used. Each spawned entry
        /// adds 1 to m_MonsterCsv2Count for its table ID, so two slots with table ID 301 give a
        /// count of 2.
        /// </summary>
        private void CreateLogicStepMonster()
        {
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster1_ID != 0
                && m_MonsterIDListIndex < m_MonsterIDList.Count)
            {
                if (m_MonsterIDList[m_MonsterIDListIndex].csvID != m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster1_ID)
                {
                    MyDebuger.LogError("msg monster csvid != SingleRoomLogicStep csv id");
                }
                // Position values are x, then z. A slot whose position list does not hold exactly
                // two values still consumes and counts its entry, but no born entry is queued.
                if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster1_Pos.Count == 2)
                {
                    AddOneLogicStepMonsterBeforeBorn(m_MonsterIDList[m_MonsterIDListIndex].csvID,
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster1_Pos[0],
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster1_Pos[1]);
                }

                int tempValue = 0;
                if (m_MonsterCsv2Count.TryGetValue((int)m_MonsterIDList[m_MonsterIDListIndex].csvID, out tempValue))
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = tempValue + 1;
                }
                else
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = 1;
                }

                m_MonsterIDListIndex++;
            }
            // Slots 2 to 10 repeat the slot 1 logic, each with its own ID and position columns.
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster2_ID != 0
                && m_MonsterIDListIndex < m_MonsterIDList.Count)
            {
                if (m_MonsterIDList[m_MonsterIDListIndex].csvID != m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster2_ID)
                {
                    MyDebuger.LogError("msg monster csvid != SingleRoomLogicStep csv id");
                }
                if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster2_Pos.Count == 2)
                {
                    AddOneLogicStepMonsterBeforeBorn(m_MonsterIDList[m_MonsterIDListIndex].csvID,
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster2_Pos[0],
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster2_Pos[1]);
                }

                int tempValue = 0;
                if (m_MonsterCsv2Count.TryGetValue((int)m_MonsterIDList[m_MonsterIDListIndex].csvID, out tempValue))
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = tempValue + 1;
                }
                else
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = 1;
                }

                m_MonsterIDListIndex++;
            }
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster3_ID != 0
                && m_MonsterIDListIndex < m_MonsterIDList.Count)
            {
                if (m_MonsterIDList[m_MonsterIDListIndex].csvID != m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster3_ID)
                {
                    MyDebuger.LogError("msg monster csvid != SingleRoomLogicStep csv id");
                }
                if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster3_Pos.Count == 2)
                {
                    AddOneLogicStepMonsterBeforeBorn(m_MonsterIDList[m_MonsterIDListIndex].csvID,
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster3_Pos[0],
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster3_Pos[1]);
                }

                int tempValue = 0;
                if (m_MonsterCsv2Count.TryGetValue((int)m_MonsterIDList[m_MonsterIDListIndex].csvID, out tempValue))
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = tempValue + 1;
                }
                else
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = 1;
                }

                m_MonsterIDListIndex++;
            }
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster4_ID != 0
                && m_MonsterIDListIndex < m_MonsterIDList.Count)
            {
                if (m_MonsterIDList[m_MonsterIDListIndex].csvID != m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster4_ID)
                {
                    MyDebuger.LogError("msg monster csvid != SingleRoomLogicStep csv id");
                }
                if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster4_Pos.Count == 2)
                {
                    AddOneLogicStepMonsterBeforeBorn(m_MonsterIDList[m_MonsterIDListIndex].csvID,
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster4_Pos[0],
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster4_Pos[1]);
                }

                int tempValue = 0;
                if (m_MonsterCsv2Count.TryGetValue((int)m_MonsterIDList[m_MonsterIDListIndex].csvID, out tempValue))
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = tempValue + 1;
                }
                else
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = 1;
                }

                m_MonsterIDListIndex++;
            }
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster5_ID != 0
                && m_MonsterIDListIndex < m_MonsterIDList.Count)
            {
                if (m_MonsterIDList[m_MonsterIDListIndex].csvID != m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster5_ID)
                {
                    MyDebuger.LogError("msg monster csvid != SingleRoomLogicStep csv id");
                }
                if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster5_Pos.Count == 2)
                {
                    AddOneLogicStepMonsterBeforeBorn(m_MonsterIDList[m_MonsterIDListIndex].csvID,
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster5_Pos[0],
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster5_Pos[1]);
                }

                int tempValue = 0;
                if (m_MonsterCsv2Count.TryGetValue((int)m_MonsterIDList[m_MonsterIDListIndex].csvID, out tempValue))
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = tempValue + 1;
                }
                else
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = 1;
                }

                m_MonsterIDListIndex++;
            }
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster6_ID != 0
                && m_MonsterIDListIndex < m_MonsterIDList.Count)
            {
                if (m_MonsterIDList[m_MonsterIDListIndex].csvID != m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster6_ID)
                {
                    MyDebuger.LogError("msg monster csvid != SingleRoomLogicStep csv id");
                }
                if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster6_Pos.Count == 2)
                {
                    AddOneLogicStepMonsterBeforeBorn(m_MonsterIDList[m_MonsterIDListIndex].csvID,
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster6_Pos[0],
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster6_Pos[1]);
                }

                int tempValue = 0;
                if (m_MonsterCsv2Count.TryGetValue((int)m_MonsterIDList[m_MonsterIDListIndex].csvID, out tempValue))
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = tempValue + 1;
                }
                else
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = 1;
                }

                m_MonsterIDListIndex++;
            }
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster7_ID != 0
                && m_MonsterIDListIndex < m_MonsterIDList.Count)
            {
                if (m_MonsterIDList[m_MonsterIDListIndex].csvID != m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster7_ID)
                {
                    MyDebuger.LogError("msg monster csvid != SingleRoomLogicStep csv id");
                }
                if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster7_Pos.Count == 2)
                {
                    AddOneLogicStepMonsterBeforeBorn(m_MonsterIDList[m_MonsterIDListIndex].csvID,
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster7_Pos[0],
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster7_Pos[1]);
                }

                int tempValue = 0;
                if (m_MonsterCsv2Count.TryGetValue((int)m_MonsterIDList[m_MonsterIDListIndex].csvID, out tempValue))
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = tempValue + 1;
                }
                else
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = 1;
                }

                m_MonsterIDListIndex++;
            }
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster8_ID != 0
                && m_MonsterIDListIndex < m_MonsterIDList.Count)
            {
                if (m_MonsterIDList[m_MonsterIDListIndex].csvID != m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster8_ID)
                {
                    MyDebuger.LogError("msg monster csvid != SingleRoomLogicStep csv id");
                }
                if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster8_Pos.Count == 2)
                {
                    AddOneLogicStepMonsterBeforeBorn(m_MonsterIDList[m_MonsterIDListIndex].csvID,
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster8_Pos[0],
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster8_Pos[1]);
                }

                int tempValue = 0;
                if (m_MonsterCsv2Count.TryGetValue((int)m_MonsterIDList[m_MonsterIDListIndex].csvID, out tempValue))
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = tempValue + 1;
                }
                else
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = 1;
                }

                m_MonsterIDListIndex++;
            }
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster9_ID != 0
                && m_MonsterIDListIndex < m_MonsterIDList.Count)
            {
                if (m_MonsterIDList[m_MonsterIDListIndex].csvID != m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster9_ID)
                {
                    MyDebuger.LogError("msg monster csvid != SingleRoomLogicStep csv id");
                }
                if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster9_Pos.Count == 2)
                {
                    AddOneLogicStepMonsterBeforeBorn(m_MonsterIDList[m_MonsterIDListIndex].csvID,
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster9_Pos[0],
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster9_Pos[1]);
                }

                int tempValue = 0;
                if (m_MonsterCsv2Count.TryGetValue((int)m_MonsterIDList[m_MonsterIDListIndex].csvID, out tempValue))
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = tempValue + 1;
                }
                else
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = 1;
                }

                m_MonsterIDListIndex++;
            }
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster10_ID != 0
                && m_MonsterIDListIndex < m_MonsterIDList.Count)
            {
                if (m_MonsterIDList[m_MonsterIDListIndex].csvID != m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster10_ID)
                {
                    MyDebuger.LogError("msg monster csvid != SingleRoomLogicStep csv id");
                }
                if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster10_Pos.Count == 2)
                {
                    AddOneLogicStepMonsterBeforeBorn(m_MonsterIDList[m_MonsterIDListIndex].csvID,
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster10_Pos[0],
                        m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.Monster10_Pos[1]);
                }

                int tempValue = 0;
                if (m_MonsterCsv2Count.TryGetValue((int)m_MonsterIDList[m_MonsterIDListIndex].csvID, out tempValue))
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = tempValue + 1;
                }
                else
                {
                    m_MonsterCsv2Count[(int)m_MonsterIDList[m_MonsterIDListIndex].csvID] = 1;
                }

                m_MonsterIDListIndex++;
            }
        }

        /// <summary>
        /// Applies one step in a fixed order: text, help, devil unlock, friends, NPCs, skill group,
        /// story and finally monsters. It then prepares the tracking that the next step's condition
        /// needs. Indexes outside the step list make it do nothing.
        /// </summary>
        private void RunOnceLogicStep()
        {
            if (m_CurrentLogicStepIndex < 0 || m_CurrentLogicStepIndex >= m_SingleRoomLogicStep.Count)
            {
                return;
            }
            // Clears the previous step's timer and kill target; the end of this method sets
            // whichever one the next step needs.
            m_LastStepTime = 0;
            m_BeforeLogicStepPending = false;
            m_killedMonsterCsvID = 0;
            m_killedMonsterCount = 0;

            if (!String.IsNullOrEmpty(m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.ShowText))
            {
                DlgFlyText.singleton.AddSystemInfo(m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.ShowText);
            }
            // Help is shown only while SingleEctype's FirstPassFlag is set.
            if (SingleEctype.Instance.FirstPassFlag && m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.HelpID != 0)
            {
                Singleton<NoviceHelpManager>.singleton.ShowHelp(m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.HelpID);
            }
            // Unlocking the devil also fills MagicValue to 1000 each time such a step runs.
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.UnlockDevil)
            {
                if (!PlayerRole.Instance.DevilUnLock)
                {
                    PlayerRole.Instance.DevilUnLock = true;
                }
                PlayerRole.Instance.MagicValue = 1000f;
                DlgJoyStick2.singleton.UpdateDevilSprite();
            }
            // Creates one friendly NPC player for each entry of the profession's DataArtificial
            // row, reading the row's arrays in parallel at index i. Friends are added to
            // m_NPCFriendList but join the fight only on a FriendFighting step.
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.CreateFriend)
            {
                DataArtificial TempData = DataArtificialManager.Instance.GetDataByPlayerType(PlayerRole.Instance.Profession);
                if (TempData != null)
                {
                    for (int i = 0; i < TempData.ArtificialType.Count; i++)
                    {
                        // Level and fight power are fixed at 1 and VIP level at 0; the other stats
                        // come from the row at index i.
                        FightProperty TempProperty = new FightProperty();
                        TempProperty.m_dwHP = (uint)TempData.MaxHP[i];
                        TempProperty.m_dwAttack = (uint)TempData.Attack[i];
                        TempProperty.m_dwDef = (uint)TempData.Defense[i];
                        TempProperty.m_dwBreak = (uint)TempData.Destroy[i];
                        TempProperty.m_dwHitOdds = (uint)TempData.Hit[i];
                        TempProperty.m_dwDodge = (uint)TempData.Dodge[i];
                        TempProperty.m_dwCrit = (uint)TempData.CriticalOdds[i];
                        TempProperty.m_dwCritSub = (uint)TempData.CriticalOddsSub[i];
                        TempProperty.m_dwFightPower = 1;
                        TempProperty.m_btLevel = 1;
                        TempProperty.m_btProfession = (byte)TempData.ArtificialType[i];
                        TempProperty.m_btVIPLevel = 0;

                        NpcPlayer TempNpcPlayer = NpcPlayer.CreateNpcPlayerFriend(TempData.Title[i], TempData.ArtificialType[i], TempData.DressID[i], ref TempProperty);
                        if (TempNpcPlayer != null)
                        {
                            TempNpcPlayer.m_BeDevil = false;
                            // With the devil effect type, MagicValue is 1000 scaled by
                            // EffectParameter as a percentage, so a parameter of 50 gives 500.
                            if (TempNpcPlayer.CorpseDemonEffect.EffectType == (int)EConstantType.EFFECT_DEVIL)
                            {
                                TempNpcPlayer.MagicValue = 1000f * TempNpcPlayer.CorpseDemonEffect.EffectParameter * 0.01f;
                            }
                            else
                            {
                                TempNpcPlayer.MagicValue = 0;
                            }
                            TempNpcPlayer.ShowDevilEffect = true;
                            TempNpcPlayer.VerifyPos(TempData.PosX[i], TempData.PosZ[i]);
                            TempNpcPlayer.LearnSkill(TempData.SkillGroupID1[i], TempData.SkillGroupLv1[i]);
                            TempNpcPlayer.LearnSkill(TempData.SkillGroupID2[i], TempData.SkillGroupLv2[i]);
                            TempNpcPlayer.LearnSkill(TempData.SkillGroupID3[i], TempData.SkillGroupLv3[i]);
                            TempNpcPlayer.LearnSkill(TempData.SkillGroupID4[i], TempData.SkillGroupLv4[i]);
                            TempNpcPlayer.LearnSkill(TempData.SkillGroupID5[i], TempData.SkillGroupLv5[i]);
                            m_NPCFriendList.Add(TempNpcPlayer);
                        }
                        TempProperty = null;
                    }
                }
            }
            // Shifts all friends along x by the same amount so that the first one stands at the
            // room's StartPosX, keeping their spacing; with start 5 and friends at 2 and 4, they
            // move to 5 and 7. Each friend then gets its InitialForce as MagicValue, a started
            // FSM, and is added to the instance's players. m_NPCFriendList is indexed in parallel
            // with InitialForce.
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.FriendFighting)
            {
                float fPosOffset = 0;
                if (m_NPCFriendList.Count > 0)
                {
                    fPosOffset = RoomData.StartPosX - m_NPCFriendList[0].Pos.x;
                }
                DataArtificial TempData = DataArtificialManager.Instance.GetDataByPlayerType(PlayerRole.Instance.Profession);
                if (TempData != null)
                {
                    for (int i = 0; i < m_NPCFriendList.Count; i++)
                    {
                        m_NPCFriendList[i].VerifyPos(m_NPCFriendList[i].Pos.x + fPosOffset, m_NPCFriendList[i].Pos.z);
                        m_NPCFriendList[i].MagicValue = TempData.InitialForce[i];
                        m_NPCFriendList[i].InitializeFSM();
                        Ectype.Instance.AddPlayer(m_NPCFriendList[i]);
                    }
                }
            }
            // Stops each friend's FSM and moves it 1000 units along -x from its configured spawn
            // point, facing right. The friends stay in m_NPCFriendList.
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.DeleteFriend)
            {
                DataArtificial TempData = DataArtificialManager.Instance.GetDataByPlayerType(PlayerRole.Instance.Profession);
                if (TempData != null)
                {
                    for (int i = 0; i < m_NPCFriendList.Count; i++)
                    {
                        m_NPCFriendList[i].ReleaseFSM();
                        m_NPCFriendList[i].VerifyPos(TempData.PosX[i] - 1000f, TempData.PosZ[i]);
                        m_NPCFriendList[i].m_bfaceRight = true;
                    }
                }
            }
            // Places the step's NPC at NpcPos (x, z). An NPC already recorded for that table ID,
            // such as one preloaded earlier, is moved and its rotation and animation reset. If
            // that recorded character is gone or is not an NPC, find is already set and no new NPC
            // is created.
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.CreateNpcID != 0
                && m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.NpcPos.Count != 0)
            {
                bool find = false;
                for (int i = 0; i < m_NpcIDList.Count; ++i)
                {
                    if (m_NpcIDList[i].npcCsvId == m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.CreateNpcID)
                    {
                        find = true;
                        uint oNpcId = m_NpcIDList[i].npcCharId;
                        Character oState = CharacterManager.Instance.GetCharacter(oNpcId);
                        if (null == oState || !oState.IsNpc())
                        {
                            break;
                        }
                        oState.AnimationMgr.StopAnimation();
                        oState.VerifyPos(m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.NpcPos[0],
                            m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.NpcPos[1]);
                        (oState as Npc).ResetRotationAndAnim();

                        break;
                    }
                }
                if (!find)
                {
                    uint oNpcID = CharacterManager.Instance.GetOneValidCharacterID();
                    Character oNpceNew = CharacterManager.Instance.AddCharacter(oNpcID, (int)CharacterType.Npc);

                    // A new NPC gets its table ID and rotation from the step, plays its born
                    // animation when its table row has NeedBron, and is recorded in m_NpcIDList.
                    if (oNpceNew != null && oNpceNew.IsNpc())
                    {
                        oNpceNew.ResetManager();
                        oNpceNew.VerifyPos(m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.NpcPos[0],
                            m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.NpcPos[1]);

                        Npc oState = (oNpceNew as Npc);
                        DataNpc TempNpcData;
                        if (oState != null)
                        {
                            oState.CsvId = m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.CreateNpcID;
                            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.NpcDir >= 0
                                && m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.NpcDir < Define.NpcDirList.Length)
                            {
                                oState.Rotation = Define.NpcDirList[m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.NpcDir];
                            }
                            oState.RefreshProperty();
                            TempNpcData = DataNpcManager.Instance.GetDataByNpcId(oState.CsvId);
                            if (TempNpcData != null && TempNpcData.NeedBron)
                            {
                                oState.AnimationMgr.PlayAnimation("born", AnimationManager.AnimationPriority.Highest, WrapMode.Once,false,1f);
                            }
                        }

                        NpcIDStr oId;
                        oId.npcCsvId = oState.CsvId;
                        oId.npcCharId = oNpcID;
                        m_NpcIDList.Add(oId);
                    }
                }
            }
            // Removes every recorded NPC with the step's DeleteNpcID; NPCs marked Disappeared
            // first play an effect at half their height. The --i after RemoveAt stops the loop
            // from skipping the element that slides into slot i, so [7, 7, 9] with ID 7 leaves
            // [9].
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.DeleteNpcID != 0)
            {
                for (int i = 0; i < m_NpcIDList.Count; ++i)
                {
                    if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.DeleteNpcID == m_NpcIDList[i].npcCsvId)
                    {
                        DataNpc TempData = DataNpcManager.Instance.GetDataByNpcId(m_NpcIDList[i].npcCsvId);
                        if (TempData != null)
                        {
                            if (TempData.Disappeared)
                            {
                                Character TempCharacter = CharacterManager.Instance.GetCharacter(m_NpcIDList[i].npcCharId);
                                if (TempCharacter != null)
                                {
                                    EffectManager.Instance.PlayEffect(19044, 0, TempCharacter.Pos + (Vector3.up * TempCharacter.Height * 0.5f));
                                }
                            }
                        }
                        CharacterManager.Instance.RemoveChareacter(m_NpcIDList[i].npcCharId);
                        m_NpcIDList.RemoveAt(i);
                        --i;
                    }
                }
            }

            // Grants the skill group only if the player does not already have it at that level or
            // higher, by handing a locally built PtcG2CRes_SkillGroup to RoleSkill's server-result
            // handler. Group ID and level are cast to byte, so values above 255 wrap; 260 becomes
            // 4.
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.LearnSkillGroupID != 0
                && m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.LearnSkillGroupLv != 0)
            {
                bool hasLearned = false;
                for (int i = 0; i < RoleSkill.Instance.m_GroupDataArray.Length; ++i)
                {
                    if (RoleSkill.Instance.m_GroupDataArray[i].m_btGroupID == m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.LearnSkillGroupID
                        && RoleSkill.Instance.m_GroupDataArray[i].m_btlevel >= m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.LearnSkillGroupLv)
                    {
                        hasLearned = true;
                        break;
                    }
                }
                if (!hasLearned)
                {
                    PtcG2CRes_SkillGroup oRes = new PtcG2CRes_SkillGroup();
                    oRes.m_btGroupID = (byte)m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.LearnSkillGroupID;
                    oRes.m_btGroupLv = (byte)m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.LearnSkillGroupLv;
                    RoleSkill.Instance.OnMsgServerLearnSkillGroupResult(oRes);
                }
            }
            // Starts the step's story through the same handler used for the server's begin-story
            // message.
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.StoryID != 0)
            {
                PtcG2CNtf_BeginStory oStory = new PtcG2CNtf_BeginStory();
                oStory.m_dwID = (uint)m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.StoryID;
                StoryManager.Instance.OnMsgServerStartStory(oStory);
            }
            // Monsters are spawned last, after the NPCs and story have been set up.
            CreateLogicStepMonster();

            // Prepares what the next step's condition will test: NEXTROUND_AFTER_TIME measures
            // from now, and NEXTROUND_AFTER_KILLMONSTER records the target table ID and count.
            // NEXTROUND_AFTER_MONSTER needs nothing stored, and on the last step nothing is
            // prepared.
            if (m_CurrentLogicStepIndex + 1 < m_SingleRoomLogicStep.Count)
            {
                int Condition = m_SingleRoomLogicStep[m_CurrentLogicStepIndex + 1].stepdata.Condition;
                if (Condition == (int)EConditionType.NEXTROUND_AFTER_TIME)
                {
					m_LastStepTime = UnityEngine.Time.time;
                }
                else if (Condition == (int)EConditionType.NEXTROUND_AFTER_MONSTER)
                {
                }
                else if (Condition == (int)EConditionType.NEXTROUND_AFTER_KILLMONSTER)
                {
                    m_killedMonsterCsvID = m_SingleRoomLogicStep[m_CurrentLogicStepIndex + 1].stepdata.TargetMonsterID;
                    m_killedMonsterCount = m_SingleRoomLogicStep[m_CurrentLogicStepIndex + 1].stepdata.TargetMonsterNum;
                }
            }
        }

        /// <summary>
        /// Reports the end to the endless tower first; SingleEctype is told only if OnTowerEnd
        /// returns false.
        /// </summary>
        private void NotiyfEnd(bool bSuccess)
        {
            if (EndlessTower.Instance.OnTowerEnd(bSuccess))
            {
                return;
            }
            SingleEctype.Instance.OnSingleEctypeEnd(bSuccess);
        }

        /// <summary>
        /// Per-frame step runner. In order, it waits out step 0's pre-step phase, reports success
        /// after a short delay on a clearing step, checks for failure, and holds on a waypoint
        /// step. It then moves due monsters to their spawn points and runs the next step if its
        /// condition holds. At most one step starts per frame, so a chain of
        /// NEXTROUND_AFTER_IMMEDATELY steps advances one step per frame.
        /// </summary>
        private void UpdateLogicStep()
        {
            if (m_CurrentLogicStepIndex < 0 || m_CurrentLogicStepIndex >= m_SingleRoomLogicStep.Count)
            {
                return;
            }

            // Stays in the pre-step phase while the countdown is non-zero or step 0 is still
            // pending. Like RemainTime, the countdown pauses during map loading.
            if (m_BeforeLogicStepTime != 0f || m_BeforeLogicStepPending)
            {
				if (!DlgMapLoading.singleton.GetVisible)
				{
					m_BeforeLogicStepTime -= Time.deltaTime;
				}
                UpdateBeforeLogicStep();
                return;
            }

            // A clearing step closes the death and revive dialogs and reports success once enough
            // time has passed since the step was first seen. That is 1 s normally; for a local
            // tower it is whichever comes first of 1 s and half of ComboSeg, so ComboSeg 1.2 ends
            // after 0.6 s and ComboSeg 3 after 1 s. Failure is never checked on such a step.
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.EctypeClear)
            {
                if (DlgEctypeDie.singleton.IsVisible())
                {
                    DlgEctypeDie.singleton.SetVisible(false);
                }
                if (DlgEctypeResurgence.singleton.IsVisible())
                {
                    DlgEctypeResurgence.singleton.SetVisible(false);
                }
                if (m_EctypeSuccessTime == 0f)
                {
                    m_EctypeSuccessTime = Time.time;
                }
                else
                {
                    if ((EndlessTower.Instance.m_bLocalTower &&
                        (Time.time - m_EctypeSuccessTime) > GameConfig.Instance.ComboSeg * 0.5f)
                        || Time.time - m_EctypeSuccessTime > m_SingleEctypeSuccessDelay)
                    {
                        // Success is reported before the room is deactivated; on failure below,
                        // the order is reversed.
                        NotiyfEnd(true);
                        SetInactive();
                    }
                }

                return;
            }
            if (CheckSingleRoomFailed())
            {
                SetInactive();
                NotiyfEnd(false);
                return;
            }
            // A waypoint step shows the exit and raises m_ShowWayPoint, which Update then watches.
            // Because of the return, due monsters and later steps are not processed while this
            // step is current.
            if (m_SingleRoomLogicStep[m_CurrentLogicStepIndex].stepdata.OpenWayPoint)    //enough monster killed
            {
                OnClientSingleRoomPass();
                m_ShowWayPoint = true;
                return;
            }

            // Moves each monster whose born time has passed to its spawn point, sets its monster
            // or boss FSM to Born, plays its birth animation and sound, then drops the entry.
            // Entries whose character is missing or is not a Monster stay in the list and are
            // checked again every frame.
            for (int i = 0; i < m_MonsterBornList.Count; ++i)
            {
                if (Time.time >= m_MonsterBornList[i].monsterBornTime)
                {
                    Character monster = CharacterManager.Instance.GetCharacter(m_MonsterBornList[i].monsterID);
                    if (monster != null && monster is Monster)
                    {
						Monster m = monster as Monster;
						// Monsters with ShowWarnning take two passes. The first shows the boss
						// warning and pushes the born time back by ShowDelay milliseconds (at 30.0
						// with ShowDelay 2000, to 32.0); the second clears the warning and spawns.
						// The entry is rebuilt and written back because the List indexer returns a
						// copy of the struct.
						if (m.Data != null && m.Data.ShowWarnning)
						{
							if (m_MonsterBornList[i].shownWarning)
							{
								DlgJoyStick2.singleton.ClearBossWarning();
							}
							else
							{
								DlgJoyStick2.singleton.NotifyBossWarning();
								MonsterBornStr newStr = new MonsterBornStr();
								newStr.shownWarning = true;
                                newStr.monsterPosx = m_MonsterBornList[i].monsterPosx;
                                newStr.monsterPosz = m_MonsterBornList[i].monsterPosz;
                                newStr.monsterID = m_MonsterBornList[i].monsterID;
								newStr.monsterBornTime = UnityEngine.Time.time + m.Data.ShowDelay * 0.001f;
								m_MonsterBornList[i] = newStr;
								continue;
							}
						}

						m.VerifyPos(m_MonsterBornList[i].monsterPosx, m_MonsterBornList[i].monsterPosz);
						if (m.m_MonsterFSM != null)
						{
							m.m_MonsterFSM.ResetElapsedTime();
							m.m_MonsterFSM.m_currentState = MonsterFSM.FSMState.Born;
						}
						if (m.m_BossFSM != null)
						{
							m.m_BossFSM.ResetElapsedTime();								
							m.m_BossFSM.CurrentState = BossFSM.FSMState.Born;
						}
                        m.PlayBornAnimAndSound();

						// --i stops the next entry from being skipped after the removal.
						m_MonsterBornList.RemoveAt(i);
						--i;
                    }
                }
            }

            // Tests the next step's condition. NEXTROUND_AFTER_TIME waits more than the step's
            // DelayTime milliseconds from m_LastStepTime, so a stamp of 20.0 with 3000 runs after
            // 23.0. NEXTROUND_AFTER_MONSTER waits until no monsters are active, and
            // NEXTROUND_AFTER_TREASURE waits for the story to end. Condition values not listed
            // here never advance.
            bool bRunNext = false;
            if (m_CurrentLogicStepIndex + 1 < m_SingleRoomLogicStep.Count)
            {
                switch (m_SingleRoomLogicStep[m_CurrentLogicStepIndex + 1].stepdata.Condition)
                {
                    case (int)EConditionType.NEXTROUND_AFTER_IMMEDATELY:
						bRunNext = true;
						break;
                    case (int)EConditionType.NEXTROUND_AFTER_TIME:
                        if (UnityEngine.Time.time - m_LastStepTime > m_SingleRoomLogicStep[m_CurrentLogicStepIndex + 1].stepdata.DelayTime * 0.001f)
                        {
                            bRunNext = true;
                        }
						break;
                    case (int)EConditionType.NEXTROUND_AFTER_MONSTER:
                        if (CharacterManager.Instance.GetActiveMonsterCount() == 0)
						{
							bRunNext = true;
						}
                        break;
                    case (int)EConditionType.NEXTROUND_AFTER_KILLMONSTER:
                        // Advances when no monster of the target table ID is active, or when the
                        // number spawned minus the number active equals the target count. With 5
                        // spawned and a target of 3, it advances once 2 remain active.
                        int monsterCountInMap = CharacterManager.Instance.GetActiveMonsterCountByCsvId(m_killedMonsterCsvID);
                        if (monsterCountInMap <= 0 || m_MonsterCsv2Count[m_killedMonsterCsvID] == monsterCountInMap + m_killedMonsterCount)
                        {
							bRunNext = true;
                        }
                        break;
                    case (int)EConditionType.NEXTROUND_AFTER_TREASURE:
                        if (StoryManager.Instance.IsStoryEnd())
                        {
                            bRunNext = true;
                        }
                        break;
                }
            }

            // The index is advanced before RunOnceLogicStep so that the new step reads its own
            // row.
            if (bRunNext)
            {
                m_CurrentLogicStepIndex++;
                RunOnceLogicStep();
            }
        }
    }
}
