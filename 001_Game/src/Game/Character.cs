/*
 * Models one on-screen game character: its identity and type bits, HP, head-info display settings,
 * avatar parts, skill-driven movement, bombs and the Unity GameObject that shows it. InitModel
 * marks the model as wanted, and the next Update calls ResetModel and then Load. Load queues a
 * resource task whose callback, LoadedAction, instantiates the object, builds the attack and
 * be-attacked state machines and registers head info. Each frame Update drives the state machines,
 * the event queue, bombs and the work manager, then skill movement, replay and scale; FixedUpdate
 * copies Pos onto the transform, sets facing and runs random wandering. Reset brings an instance
 * back to its defaults for reuse, while Release tears it down and drops the state machines.
 */
using System;
using System.Collections.Generic;
using Game.Common;
using Game.Data;
using Game.Logic;
using Game.UI;
using UnityEngine;
using log4net;
using client.protocol;

namespace Game
{
    public class Character
    {
        protected static readonly ILog m_Log = LogManager.GetLogger(typeof(Character));
        /// <summary>
        /// Holds HP only in XOR-encoded form; the Hp property does the encoding and decoding, so
        /// reading nHpValue directly gives the encoded number, not the HP.
        /// </summary>
        public class HpValueInfo
        {
            public UInt32 nHpValue = 0;
        }

        /// <summary>
        /// Same idea for maximum HP, encoded by HpMax with a different constant.
        /// </summary>
        public class HpMaxValueInfo
        {
            public UInt32 nHpMaxValue = 0;
        }        
        /// <summary>
        /// Signature of the single callback stored by RegisterOnObjectLoadedEventHandler and
        /// invoked from OnObjectLoaded once the model has been instantiated.
        /// </summary>
        public delegate void OnObjectLoadedEventHandler(Character character);

        protected const float m_DefaultMoveSpeed = 2.5f; // cell per second
        protected const float m_DefaultMoveStep = 2.0f; // cell per frame

        private const float ScaleTime = 0.5f; //seconds to change character scale

        private const float SkillDurationParam = 0.001f;

        protected HumanoidAvatar m_Avatar = new HumanoidAvatar();

        /// <summary>
        /// Avatar part choices are remembered even before a model exists, so ChangeAllAvatar can
        /// reapply them after a load; devil takes precedence over dress, and dress over armour.
        /// </summary>
        protected bool m_ShowDress;
        protected bool m_ShowDevil = false;
        protected int m_AmourId;
        protected int m_DevilId;
        protected int m_DressID;

        /// <summary>
        /// Events queued by PushEvent, such as the MoveEvent from MoveTo, are processed in Update
        /// and dropped by ClearAllEvent, Release, Reset and ResetModel.
        /// </summary>
        private EventQueue m_EventQueue = new EventQueue();

        protected GameObject m_Object;

        /// <summary>
        /// Id of the pending model load; it is passed back to ResourceManager.RemoveTask together
        /// with LoadedAction when the load has to be removed.
        /// </summary>
        private uint m_LoadTaskId = 0;
        /// <summary>
        /// Set by Release and Reset and cleared by InitModel; LoadedAction checks it so that a load
        /// finishing after teardown creates no GameObject.
        /// </summary>
        private bool m_ModelReleased = true;
        /// <summary>
        /// True between InitModel and Release or Reset. While it is true, Update reloads the model
        /// whenever NeedLoadModel is set, and avatar changes are applied at once instead of only
        /// being stored.
        /// </summary>
        public bool m_ModelInited = false;

        // whether show the head info
        protected bool m_bShowHeadInfo = true;
        protected bool m_bShowServerName = false;
        // whether show the HP progress bar
        protected bool m_bShowHp = true;
        // whether show the Title
        protected bool m_bShowTitle = true;
        // whether show the Monster Icon
        protected bool m_bShowTitleMonsterIcon = false;
        // whether show the Name
        protected bool m_bShowName = true;
        // character name color
        protected Color m_colorName = Color.white;
        // Title Color
        protected Color m_colorTitle = Color.white;
        // character HP color
        protected Color m_colorHp = Color.red;

        /// <summary>
        /// Logical position. FixedUpdate copies it onto the transform, and the Y helpers write
        /// m_Pos.y directly.
        /// </summary>
        private Vector3 m_Pos = Vector3.zero;
        
        /// <summary>
        /// Marks that Pos came from CharacterManager's preset offset lists. Release and Reset push
        /// Pos.x and Pos.z back onto those lists and clear the flag, so the position is returned
        /// once.
        /// </summary>
        public bool m_bUsePosInPoolSet = false;
        public float m_fFirstFlyTextTime = 0;
        public float m_fLastOneFlyTextTime = 0;
        private bool m_bIsLocal = false;

        // for attack calculation
        public uint m_AttackRandomSeed = 0;
        public Game.Logic.SelfRandom m_AttackRandomNormal = new Game.Logic.SelfRandom();
        public Game.Logic.SelfRandom m_AttackRandomKeepCall = new Game.Logic.SelfRandom();
        public Game.Logic.SelfRandom m_AttackRandomFly = new Game.Logic.SelfRandom();
        public bool m_bEndSettlementKeepCall = false;

        public UInt32 m_AttackCountNormal = 0;
        public UInt32 m_AttackCountKeepCall = 0;
        public UInt32 m_AttackCountFly = 0;

        /// <summary>
        /// Reset swaps in a fresh request object rather than clearing this one.
        /// </summary>
        public client.protocol.PtcC2GReq_SkillDamage m_SkillDamage = new client.protocol.PtcC2GReq_SkillDamage();

        public int m_RangeSkillDamageValue = 0;

        private OnObjectLoadedEventHandler m_OnObjectLoadedEventHandler;
        public float HeadInfoOffset = 0f;

        /// <summary>
        /// Encoded HP holders; Reset replaces both with new instances.
        /// </summary>
        protected HpValueInfo m_HpValue = new HpValueInfo();
        protected HpMaxValueInfo m_MaxValue = new HpMaxValueInfo();

        /// <summary>
        /// Scale transition state, all written together by the Scale setter: Update blends from
        /// m_OldScale to m_Scale over ScaleTime seconds, starting at m_ScaleBeginTime.
        /// </summary>
        private float m_Scale = 1f;
        private float m_OldScale = 1f;
        private float m_ScaleBeginTime = 0f;

        /// <summary>
        /// Materials taken from every renderer when the model loads. ChangeSkinColor tints them,
        /// and ResetModel destroys them before the next load.
        /// </summary>
        public List<Material> m_MeshMaterials = new List<Material>();

        /// <summary>
        /// True from Load until LoadedAction finishes, including when the load fails or is
        /// discarded.
        /// </summary>
        private bool m_Loading = false;

        /// <summary>
        /// Wandering state used by FixedUpdate: a new destination is chosen once m_RandomMovePeriod
        /// seconds have passed since m_LastRandomMoveTime.
        /// </summary>
        private bool m_RandomMove = false;
        private float m_LastRandomMoveTime = 0f;
        private float m_RandomMovePeriod = 12.5f; // 10s ~ 15s

        // for skill move
        public bool m_bfaceRight = true;

        /// <summary>
        /// Movement lock set by SetSkillStopMove. CanMove refuses while less than the duration has
        /// passed since the begin time, and a zero in either value disables the lock.
        /// </summary>
        private float m_SkillStopMoveBeginTime = 0f;
        private float m_SkillStopMoveDuration = 0f;

        /// <summary>
        /// LoadedAction creates both machines fresh for each loaded model; Release sets them to
        /// null, while Reset only resets them.
        /// </summary>
        public AttackActionFSM m_AttackActionFSM = null;
        public BeAttackedActionFSM m_BeAttackedActionFSM = null;
        public AnimationConfig m_AnimationCfg = null;
        public Vector3 SyncOldPos = Vector3.zero; 

        public float m_fColliderRadius = 0;
        /// <summary>
        /// Pool of bomb actions reused by InitBomb. Entries are only ever added, and inactive ones
        /// are picked again for new calls.
        /// </summary>
        private List<BombAction> m_BombList = new List<BombAction>(4);

        private AnimationAudioManager m_AnimAudioManger = null;

        /// <summary>
        /// Skill displacement in progress. SetSkillInfo fills these values from skill data,
        /// UpdatePosBySkill spends the distance frame by frame, and they are zeroed when the attack
        /// completes or is forced to stop. The distance is kept non-negative, and its sign lives in
        /// m_bSkillMoveRight.
        /// </summary>
        private float m_fSkillMoveDistance = 0;
        private float m_fSkillMoveSpeed = 0;
        private float m_fSkillMoveDelayTime = 0;
        private bool m_bSkillMoveRight = true;
        private string m_sCurrSkillName = string.Empty;

        /// <summary>
        /// -1 means no effect. Both ids are cleared together with m_EffectSkill whenever the
        /// skill's effects are handed over or stopped.
        /// </summary>
        public int m_AttackEffectId = -1;
        public int m_SkillEffectId = -1;

        /// <summary>
        /// UpdateReplaySkill keeps chaining m_ReplaySkill through its call-back skills while its
        /// animation replays; m_EffectSkill owns the two effect ids above.
        /// </summary>
        public Skill m_ReplaySkill = null;
        public Skill m_EffectSkill = null;


        public HumanoidAvatar Avatar
        {
            get { return m_Avatar; }
        }

        public int DressID
        {
           get { return m_DressID; }
        }

        public bool ShowDress
        {
            get { return m_ShowDress; }
        }

        public bool ShowDevil
        {
            get { return m_ShowDevil; }
        }

        public bool ShowDevilEffect { get; set; }
        public float AttackTime { get; set; }

        public WorkManager WorkMgr { get; private set; }

        public AnimationManager AnimationMgr { get; private set; }

        public GameObject Object
        {
            get { return m_Object; }
        }

        public uint Id{get;set;}

        public int Type { get;set;}

        // Type bits under the names CharacterManager uses; the values are ObjectType's.
        public const int ROLE = ObjectType.Role, PLAYER = ObjectType.Player, MONSTER = ObjectType.Monster, NPC = ObjectType.Npc,
            PET = ObjectType.Pet, PLAYERMONSTER = ObjectType.PlayerAlien, PLAYERMIRROR = ObjectType.PlayerMirror,
            NPCPLAYER = ObjectType.NpcPlayer, CORPSEDEMON = ObjectType.CorpseDemon;

        public int CsvId { get; set; }

        public Color SkinColor { get; set; }

        public ushort Level {get; set;}

        public uint Hp
        {
            // HP is stored XOR-ed with a key made of a fixed constant plus
            // LogicManager.Instance.m_RandomValue, and the getter XORs again to recover it. Reads
            // and writes must see the same m_RandomValue, or the value read back differs from the
            // one written.
            get
            { return m_HpValue.nHpValue ^ (9483420u + LogicManager.Instance.m_RandomValue); }
            set
            {
                uint RandomXor = 9483420u + LogicManager.Instance.m_RandomValue;
                UInt32 newValue = value ^ RandomXor;

                // Comparing encoded values is enough: under a single key, two encoded values are
                // equal exactly when the plain values are.
                bool bChange = !(m_HpValue.nHpValue == newValue);

                m_HpValue.nHpValue = newValue;

                // The role reports its decoded HP to EndlessTower on every set, even when it is
                // unchanged; monsters are notified only on a real change.
                if (IsRole() == true)
                {
                    EndlessTower.Instance.OnRoleHpChage(m_HpValue.nHpValue ^ RandomXor);
                }

                if (bChange == true && IsMonster() == true)
                {
                    Monster monster = this as Monster;
                    if (monster != null)
                    {
                        monster.NotifyHpChanged();
                    }
                }

                DlgHeadInfo.singleton.Refresh(this);
            }
        }

        public uint HpMax
        {
            // Encoded like Hp but with its own constant. Setting it sends no change notification,
            // only a head info refresh.
            get
            { return m_MaxValue.nHpMaxValue ^ (56632616u + LogicManager.Instance.m_RandomValue); }
            set
            {
                m_MaxValue.nHpMaxValue = value ^ (56632616u + LogicManager.Instance.m_RandomValue);
                DlgHeadInfo.singleton.Refresh(this);
            }
        }

        public string Name { get; set; }

        // used to save info for hurt "show up" channel, because we can not get server name from character now
        public string ServerName { get; set; }

        /// <summary>
        /// A plain character has no title or title icon; overriding types supply them.
        /// </summary>
        public virtual string TitleName
        {
            get { return string.Empty; }
        }

        public virtual string TitleIcon
        {
            get { return string.Empty; }
        }

        public ushort Profession {get; set;}

        public Vector3 Pos 
        {
            get { return m_Pos; }
            set { m_Pos = value; }
        }

        public Vector3 LookAt { get; set; }
        /// <summary>
        /// Alias of Pos; both read and write m_Pos.
        /// </summary>
        public Vector3 Position { get { return Pos; } set { Pos = value; } }

        /// <summary>
        /// Setting Scale does not resize at once: it records the previous value and the start time,
        /// and Update interpolates the transform over ScaleTime. Setting it again mid-transition
        /// starts from the previous target, not from the size currently shown.
        /// </summary>
        public float Scale
        {
            get { return m_Scale; }
            set
            {
                m_OldScale = m_Scale;
                m_Scale = value;
                m_ScaleBeginTime = Time.time;
            }
        }

        /// <summary>
        /// Skips the transition by making old and new scale equal. The transform is touched only
        /// when a model exists and the avatar is not loading; otherwise RefreshBaseObject and
        /// RefreshAvatarObject apply Scale later.
        /// </summary>
        public void SetScaleImmediate(float scale)
        {
            m_Scale = scale;
            m_OldScale = m_Scale;

            if (null != m_Object && !m_Avatar.IsLoading)
            {
                m_Object.transform.localScale = Vector3.one * m_Scale;
            }
        }

        public float Height { get; private set; }

        public float MoveSpeed { get; set; }

        public float MoveStep { get; set; }

        protected string ModelFile { get; set; }

        public bool NeedLoadModel { get; set; }

        public int FactionId { get; set; }

        /// <summary>
        /// Each display setter from here on refreshes this character's head info immediately,
        /// except ShowTitleMonsterIcon, which only stores the flag.
        /// </summary>
        public bool ShowHeadInfo
        {
            get
            { return m_bShowHeadInfo; }
            set
            {
                m_bShowHeadInfo = value;
                DlgHeadInfo.singleton.Refresh(this);
            }
        }

        public bool ShowHp
        {
            get
            { return m_bShowHp; }
            set
            {
                m_bShowHp = value;
                DlgHeadInfo.singleton.Refresh(this);
            }
        }

        public bool ShowServerName
        {
            get
            { return m_bShowServerName; }
            set
            {
                m_bShowServerName = value;
                DlgHeadInfo.singleton.Refresh(this);
            }
        }

        public bool ShowTitle
        {
            get
            { return m_bShowTitle; }
            set
            {
                m_bShowTitle = value;
                DlgHeadInfo.singleton.Refresh(this);
            }
        }

        public bool ShowTitleMonsterIcon
        {
            get
            { return m_bShowTitleMonsterIcon; }
            set
            { m_bShowTitleMonsterIcon = value; }
        }

        public bool ShowName
        {
            get
            { return m_bShowName; }
            set
            {
                m_bShowName = value;
                DlgHeadInfo.singleton.Refresh(this);
            }
        }

        public Color TitleColor
        {
            set
            {
                m_colorTitle = value;
                DlgHeadInfo.singleton.Refresh(this);
            }
            get
            { return m_colorTitle; }
        }

        public Color NameColor
        {
            set
            {
                m_colorName = value;
                DlgHeadInfo.singleton.Refresh(this);
            }
            get
            { return m_colorName; }
        }

        public Color HpColor
        {
            set
            {
                m_colorHp = value;
                DlgHeadInfo.singleton.Refresh(this);
            }
            get
            { return m_colorHp; }
        }

        public bool IsLocal
        { 
            get{ return m_bIsLocal; } 
            set{ m_bIsLocal = value; }
        }

        public bool Shield { get; set; }

        public bool Loading
        {
            get { return m_Loading; }
        }

        /// <summary>
        /// Turning wandering on restarts the timer and picks a new period between 10 and 15
        /// seconds; turning it off leaves the timer values as they were.
        /// </summary>
        public bool RandomMove
        {
            get { return m_RandomMove; }
            set
            {
                m_RandomMove = value;
                if (m_RandomMove)
                {
                    m_LastRandomMoveTime = Time.time;
                    m_RandomMovePeriod = UnityEngine.Random.Range(10f, 15f);
                }
            }
        }

        /// <summary>
        /// Rebinds the avatar to this character and replaces the work, animation and audio managers
        /// with new instances, as the constructor does.
        /// </summary>
        public void ResetManager()
        {
            m_Avatar.SetPlayer(this);
            WorkMgr = new WorkManager(this);
            AnimationMgr = new AnimationManager();
            m_AnimAudioManger = new AnimationAudioManager();
        }
        
        /// <summary>
        /// Assigning Scale = 1 also stamps m_ScaleBeginTime with Time.time, so construction counts
        /// as the start of a scale transition.
        /// </summary>
        public Character()
        {
            Id = 0;
            CsvId = 0;
            SkinColor = Color.white;
            Level = 1;
            Name = string.Empty;
            Profession = 0;
            m_Avatar.SetPlayer(this);
            Height = 1.0f;
            Scale = 1.0f;
            MoveSpeed = m_DefaultMoveSpeed;
            MoveStep = m_DefaultMoveStep;
            m_ShowDress = false;
            m_ShowDevil = false;
            m_AmourId = 0;
            m_DevilId = 0;
            m_DressID = 0;
            m_bUsePosInPoolSet = false;

            WorkMgr = new WorkManager(this);
            AnimationMgr = new AnimationManager();
            m_AnimAudioManger = new AnimationAudioManager();
        }

        public bool IsFriendFaction(Character c)
        {
            if (null == c)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Type is a bit set: each test is true when its ObjectType bit is set, so one character
        /// can answer true to several of these.
        /// </summary>
        public bool IsRole()
        {
            return (Type & ObjectType.Role) > 0;
        }

        public bool IsPlayer()
        {
            return (Type & ObjectType.Player) > 0;
        }

        public bool IsPlayerMonster()
        {
            return (Type & ObjectType.PlayerAlien) > 0;
        }

        public bool IsPlayerMirror()
        {
            return (Type & ObjectType.PlayerMirror) > 0;
        }

        public bool IsNpcPlayer()
        {
            return (Type & ObjectType.NpcPlayer) > 0;
        }

        public bool IsMonster()
        {
            return (Type & ObjectType.Monster) > 0;
        }

        public bool IsNpc()
        {
            return (Type & ObjectType.Npc) > 0;
        }

        public bool IsPet()
        {
            return (Type & ObjectType.Pet) > 0;
        }

        public bool IsCorpseDemon()
        {
            return (Type & ObjectType.CorpseDemon) > 0;
        }

        /// <summary>
        /// States are WorkManager work types; moving and dead simply mean the Move or Dead work is
        /// active.
        /// </summary>
        public bool IsState( WorkType type )
        {
            return WorkMgr.IsWorking( type );
        }

        public bool IsMoving()
        {
            return IsState( WorkType.Move );
        }

        public void StopMove()
        {
            WorkMgr.StopWork(WorkType.Move);
        }

        public bool IsDead()
        {
            return IsState( WorkType.Dead );
        }

        /// <summary>
        /// True when this character lies in the half-space ahead of the player role, judged by the
        /// dot product of the role's forward vector with the offset; standing exactly beside the
        /// role counts as in front. The role's Object must exist.
        /// </summary>
        public bool InFrontOfPlayerRole()
        {
            return Vector3.Dot( PlayerRole.Instance.Object.transform.forward, Pos - PlayerRole.Instance.Pos ) >= 0;
        }

        /// <summary>
        /// Duration is in milliseconds, so 500 gives a 0.5 second lock. Both overloads restart the
        /// lock from now, replacing any lock still running.
        /// </summary>
        public void SetSkillStopMove( int duration )
        {
            m_SkillStopMoveBeginTime = Time.time;
            m_SkillStopMoveDuration = duration * 0.001f;
        }

        /// <summary>
        /// Same lock, with the duration already in seconds.
        /// </summary>
        public void SetSkillStopMove( float time )
        {
            m_SkillStopMoveBeginTime = Time.time;
            m_SkillStopMoveDuration = time;
        }

        /// <summary>
        /// Checks run in this order and the first match refuses movement: MoveSpeed of zero, an
        /// active skill stop lock, the role whenever its attack machine is not idle, and any
        /// character whose attack machine is in AfterAttackAction with its action finished.
        /// </summary>
        public bool CanMove()
        {
            if( MoveSpeed == 0 )
            {
                return false;
            }

            if (m_SkillStopMoveBeginTime != 0f && m_SkillStopMoveDuration != 0f &&
                Time.time - m_SkillStopMoveBeginTime < m_SkillStopMoveDuration)
            {
                return false;
            }

            if (IsRole() && m_AttackActionFSM != null && m_AttackActionFSM.m_currentState != AttackActionFSM.FSMState.IdleAction)
            {
                return false;
            }

            if (m_AttackActionFSM != null && m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.AfterAttackAction &&
                m_AttackActionFSM.bActionFinished)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the avatar and forgets stored part ids, so a later ChangeAllAvatar reapplies id 0
        /// for whichever part is shown.
        /// </summary>
        public void InitAvatar()
        {
            m_Avatar.Init();
            m_AmourId = 0;
            m_DevilId = 0;
            m_DressID = 0;
        }

        /// <summary>
        /// Only marks the model as wanted; the load itself starts in the next Update, which calls
        /// ResetModel and then Load.
        /// </summary>
        public virtual void InitModel()
        {
            NeedLoadModel = true;

            m_ModelInited = true;
            m_ModelReleased = false;
        }

        public virtual void Init()
        {

        }

        /// <summary>
        /// Tears the character down: removes effects and the load task, releases bombs, managers
        /// and avatar, removes head info, drops the state machines and returns a pooled position.
        /// Errors in that block are logged, so the GameObject is still destroyed afterwards.
        /// Identity fields keep their values, unlike in Reset.
        /// </summary>
        public virtual void Release()
        {
            NeedLoadModel = false;
            m_ModelInited = false;
            m_ModelReleased = true;

            HeadInfoOffset = 0f;

            MoveSpeed = m_DefaultMoveSpeed;
            MoveStep = m_DefaultMoveStep;

            try
            {
                EffectManager.Instance.StopEffectByCharacter(Id);
                // Removes the pending load task. m_ModelReleased, set above, also makes
                // LoadedAction ignore a result that still arrives.
                ResourceManager.Instance.RemoveTask(m_LoadTaskId, LoadedAction);
                m_LoadTaskId = 0;
                m_OnObjectLoadedEventHandler = null;

                foreach (BombAction ba in m_BombList)
                {
                    ba.Release();
                }

                WorkMgr.Release();
                m_EventQueue.Clear();
                m_Avatar.Release();
                AnimationMgr.Release();
                m_AnimAudioManger.Release();

                DlgHeadInfo.singleton.DelPlayer(this);

                m_AttackActionFSM = null;
                m_BeAttackedActionFSM = null;
                m_AnimationCfg = null;

                m_MeshMaterials.Clear();

                if ( m_bUsePosInPoolSet == true )
                {
                    CharacterManager.m_PreSetMapXOffset.Add( Pos.x );
                    CharacterManager.m_PreSetMapZOffset.Add( Pos.z );
                    m_bUsePosInPoolSet = false;
                }
            }
            catch (Exception ex)
            {
                m_Log.Error(ex.Message);
            }

            if (null != m_Object)
            {
                UnityEngine.Object.Destroy(m_Object);
                m_Object = null;
            }
        }

        /// <summary>
        /// Turns toward LookAt and keeps only the yaw, so the model stays upright; a loaded Object
        /// is required.
        /// </summary>
        public void SetDirectFaceDirection()
        {            
            Object.transform.LookAt(LookAt);
            Object.transform.localEulerAngles = new Vector3(0f, Object.transform.localEulerAngles.y, 0f);
        }
        
        /// <summary>
        /// Faces right when the target is more than 0.01 to the right of the character, faces left
        /// when it is more than 0.01 to the left, and otherwise keeps the last facing. The model is
        /// turned along world X, and the sign of its X scale is made to match the facing, negative
        /// for left. Example: targetx 5.005 and charx 5 change nothing.
        /// </summary>
        public void SetFaceDirection(float targetx, float charx)
        {
            if (Object == null)
            {
                return;
            }
           
            if (targetx > charx && targetx - charx > 0.01f)
            {
                m_bfaceRight = true;
            }
            else if (targetx < charx && charx - targetx > 0.01f)
            {
                m_bfaceRight = false;
            }

            if (m_bfaceRight)
            {
                Object.transform.forward = Vector3.right;
                if (Object.transform.localScale.x < 0)
                {
                    Object.transform.localScale = new Vector3(-Object.transform.localScale.x, Object.transform.localScale.y, Object.transform.localScale.z);
                }
            }
            else
            {
                Object.transform.forward = Vector3.left;
                if (Object.transform.localScale.x > 0)
                {
                    Object.transform.localScale = new Vector3(-Object.transform.localScale.x, Object.transform.localScale.y, Object.transform.localScale.z);
                }
            }
        }

        /// <summary>
        /// Returns the instance to its defaults for reuse. It does the same teardown as Release,
        /// but bombs, managers, avatar and state machines are reset rather than released, and
        /// identity, display settings, faction, damage request and HP holders are reinitialised.
        /// Part ids are cleared both inside and after the try block, so they end cleared even if
        /// that block throws.
        /// </summary>
        public virtual void Reset()
        {
            m_RandomMove = false;
            m_bfaceRight = true;

            NeedLoadModel = false;
            m_ModelInited = false;
            m_ModelReleased = true;

            HeadInfoOffset = 0f;

            try
            {
                EffectManager.Instance.StopEffectByCharacter(Id);

                ResourceManager.Instance.RemoveTask(m_LoadTaskId, LoadedAction);
                m_LoadTaskId = 0;
                m_OnObjectLoadedEventHandler = null;

                foreach (BombAction ba in m_BombList)
                {
                    ba.Reset();
                }

                WorkMgr.Reset();
                m_EventQueue.Clear();
                m_Avatar.Reset();
                AnimationMgr.Reset();
                m_AnimAudioManger.Reset();

                DlgHeadInfo.singleton.DelPlayer(this);

                if (m_AttackActionFSM != null)
                {
                    m_AttackActionFSM.Reset();
                }

                if (m_BeAttackedActionFSM != null)
                {
                    m_BeAttackedActionFSM.Reset();
                }

                m_AnimationCfg = null;


                m_MeshMaterials.Clear();

                m_AmourId = 0;
                m_DevilId = 0;
                m_DressID = 0;

                if (m_bUsePosInPoolSet == true)
                {
                    CharacterManager.m_PreSetMapXOffset.Add(Pos.x);
                    CharacterManager.m_PreSetMapZOffset.Add(Pos.z);
                    m_bUsePosInPoolSet = false;
                }
            }
            catch (Exception ex)
            {
                m_Log.Error(ex.Message);
            }

            if (null != m_Object)
            {
                UnityEngine.Object.Destroy(m_Object);
                m_Object = null;
            }

            Id = 0;
            CsvId = 0;
            SkinColor = Color.white;
            Level = 1;
            Name = string.Empty;
            Profession = 0;
            Height = 1.0f;
            // This assignment goes through the setter, so it also records the old scale and a new
            // transition start time.
            Scale = 1.0f;
            MoveSpeed = m_DefaultMoveSpeed;
            MoveStep = m_DefaultMoveStep;
            m_ShowDress = false;
            m_ShowDevil = false;
            m_AmourId = 0;
            m_DevilId = 0;
            m_DressID = 0;

            m_bShowHeadInfo = true;
            m_bShowServerName = false;
            m_bShowHp = true;
            m_bShowTitle = true;
            m_bShowTitleMonsterIcon = false;
            m_bShowName = true;
            m_colorName = Color.white;
            m_colorTitle = Color.white;
            m_colorHp = Color.red;

            FactionId = 0;
            m_ReplaySkill = null;

            m_SkillDamage = new PtcC2GReq_SkillDamage();

            m_HpValue = new HpValueInfo();
            m_MaxValue = new HpMaxValueInfo();
        }

        /// <summary>
        /// Clears everything tied to the current GameObject so a new model can be loaded: the head
        /// info entry, the character's effects, the load task, bombs, queued events, the avatar
        /// model, animation and audio state, and the per-model materials. Update calls it right
        /// before Load.
        /// </summary>
        public virtual void ResetModel()
        {
            DlgHeadInfo.singleton.DelPlayer(this);

            EffectManager.Instance.ShowCharacterEffect(Id, false);

            ResourceManager.Instance.RemoveTask(m_LoadTaskId, LoadedAction);
            m_LoadTaskId = 0;

            foreach (BombAction ba in m_BombList)
            {
                ba.Reset();
            }

            WorkMgr.Reset();
            m_EventQueue.Clear();
            m_Avatar.ResetModel();
            AnimationMgr.Reset();
            m_AnimAudioManger.Reset();

            // These came from Renderer.materials, which Unity hands out as per-renderer copies, so
            // they are destroyed as well as forgotten.
            foreach (Material mat in m_MeshMaterials)
            {
                UnityEngine.Object.Destroy(mat);
            }
            m_MeshMaterials.Clear();

            if (null != m_Object)
            {
                UnityEngine.Object.Destroy(m_Object);
                m_Object = null;
            }
        }

        public virtual void RefreshProperty()
        {
        }

        /// <summary>
        /// Prepares skill movement. It stops idle work and the idle and run animations, then
        /// derives distance, direction, speed and start delay from the skill data, each scaled by
        /// its bias ratio. Example with ratios of 1: MoveDistance -3 and MoveTime 500 ms give
        /// distance 3, m_bSkillMoveRight false and speed 3 / 0.5 = 6 units per second. A MoveTime
        /// of 0 gives speed 0, which UpdatePosBySkill treats as no movement.
        /// </summary>
        public void SetSkillInfo(Skill skill)
        {
            if (null == skill || null == WorkMgr || null == AnimationMgr)
            {
                return;
            }

            WorkMgr.JudgeNeedIdle = false;
            WorkMgr.StopWork(WorkType.Idle);
            AnimationMgr.StopAnimation(AnimationManager.AnimationType.Idle);
            AnimationMgr.StopAnimation(AnimationManager.AnimationType.Run);

            m_sCurrSkillName = skill.Data.Action;
            m_fSkillMoveDistance = skill.Data.MoveDistance * Function.GetRatioByBias(skill.Data.MoveDistanceBias);
            if (m_fSkillMoveDistance > 0)
            {
                m_bSkillMoveRight = true;
            }
            else
            {
                m_fSkillMoveDistance = -m_fSkillMoveDistance;
                m_bSkillMoveRight = false;
            }
            if (skill.Data.MoveTime != 0)
            {
                m_fSkillMoveSpeed = m_fSkillMoveDistance / (skill.Data.MoveTime * Function.GetRatioByBias(skill.Data.MoveTimeBias) * 0.001f);
            }
            else
            {
                m_fSkillMoveSpeed = 0;
            }
            // The delay is given in milliseconds in the data and kept in seconds here.
            m_fSkillMoveDelayTime = skill.Data.MoveDelayTime * Function.GetRatioByBias(skill.Data.MoveDelayTimeBias) * 0.001f;
        }

        public void SetReplaySkillInfo(Skill skill)
        {
            m_ReplaySkill = skill;
            SetSkillInfo(skill);
        }

        /// <summary>
        /// Runs only while the attack machine is idle. If a replay skill is set, the character is
        /// alive and that skill's animation has stopped, it either chains to the call-back skill
        /// through a replay-only SkillEvent, or it ends the replay, clears movement and hands
        /// follow-type effects to EffectManager. When there is nothing to replay, or the character
        /// is dead, idle work is allowed again.
        /// </summary>
        public void UpdateReplaySkill()
        {
            if (m_AttackActionFSM != null && m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.IdleAction)
            {
                if (null != AnimationMgr && null != m_ReplaySkill && !IsDead())
                {
                    if (!AnimationMgr.IsPlaying(m_ReplaySkill.Data.Action))
                    {
                        // it isn't last played skill, we should replay it
                        if (m_ReplaySkill.Data.CallBackSkillID != 0)
                        {
                            // there is call back after this skill, must be continuous attack skill, call back event
                            Skill backSkill = SkillManager.Instance.GetSkill(m_ReplaySkill.Data.CallBackSkillID, m_ReplaySkill.Data.Level);

                            SkillEvent se = new SkillEvent();
                            se.Skill = backSkill;
                            se.OnlyReplay = true;
                            PushEvent(se);                            
                            // SetReplaySkillInfo also reloads the movement values, so the chained
                            // skill moves with its own data.
                            SetReplaySkillInfo(backSkill);
                        }
                        else
                        {
                            m_fSkillMoveDistance = 0;
                            m_fSkillMoveSpeed = 0;
                            m_fSkillMoveDelayTime = 0;
                            m_sCurrSkillName = string.Empty;

                            m_ReplaySkill = null;

                            if (m_EffectSkill != null)
                            {
                                if (m_AttackEffectId != -1 && m_EffectSkill.Data.EffectFollow == true)
                                {
                                    EffectManager.Instance.SetSkillEffectState(m_AttackEffectId, m_EffectSkill);
                                }
                                if (m_SkillEffectId != -1 && m_EffectSkill.Data.EffectFollow == true)
                                {
                                    EffectManager.Instance.SetSkillEffectState(m_SkillEffectId, m_EffectSkill);
                                }
                                m_AttackEffectId = -1;
                                m_SkillEffectId = -1;

                                m_EffectSkill = null;
                            }
                        }
                    }
                }
                else
                {
                    WorkMgr.JudgeNeedIdle = true;
                }
            }
        }

        /// <summary>
        /// With an idle or missing attack machine and no replay skill, clears skill movement and
        /// allows idle again. Otherwise it counts the delay down to zero, then moves by speed times
        /// frame time, clamped to the distance left, and only while the skill's animation is
        /// playing.
        /// </summary>
        public void UpdatePosBySkill()
        {
            if ( (m_AttackActionFSM == null || m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.IdleAction) && m_ReplaySkill == null )
            { 
                m_fSkillMoveDistance = 0;
                m_fSkillMoveSpeed = 0;
                m_fSkillMoveDelayTime = 0;
                m_sCurrSkillName = string.Empty;

                WorkMgr.JudgeNeedIdle = true;

                return;
            }

            m_fSkillMoveDelayTime = m_fSkillMoveDelayTime - Time.deltaTime > 0 ? m_fSkillMoveDelayTime - Time.deltaTime : 0;

            if ( m_fSkillMoveDelayTime == 0 && !string.IsNullOrEmpty( m_sCurrSkillName ) && m_fSkillMoveDistance != 0 && m_fSkillMoveSpeed != 0 &&
                 this.AnimationMgr.IsPlaying( this.m_sCurrSkillName ) )
            {
                float dis = m_fSkillMoveSpeed * Time.deltaTime;
                if ( dis > m_fSkillMoveDistance )
                {
                    dis = m_fSkillMoveDistance;
                } 
                // Example: speed 6, a 0.1 s frame and 0.4 left moves 0.4 rather than 0.6 and
                // leaves 0, which stops further steps.
                m_fSkillMoveDistance -= dis;
                if (m_bSkillMoveRight == false)
                {
                    dis = -dis;
                }

                // Direction combines both flags: m_bSkillMoveRight true moves along the facing,
                // false moves against it. A left-facing character with a negative step therefore
                // moves toward +X.
                Vector3 pos;
                if (m_bfaceRight)
                {
                    pos = Pos + new Vector3(dis, 0, 0);
                }
                else
                {
                    pos = Pos - new Vector3(dis, 0, 0);
                }
                
                // Players may only step onto walkable cells, while others only need to stay inside
                // the scene's active area. A rejected step is still subtracted from the remaining
                // distance.
                if (IsPlayer())
                {
                    if (Pathfinder.Instance.CanWalk(pos.x, pos.z))
                    {
                        Pos = pos;

                        if (Object != null)
                        {
                            Object.transform.position = Pos;
                        }
                    }
                }
                else if (SceneManager.Instance.IsInActiveArea(pos.x, pos.z))
                {
                    Pos = pos;
                    if (Object != null)
                    {
                        Object.transform.position = Pos;
                    }
                }
            }
        }
        
        public virtual void NotifyAfterAttack() { }

        /// <summary>
        /// Clears skill movement. For a living character with an attack machine, whose skill has a
        /// call-back id that resolves, it starts the call-back action right away and returns with
        /// effects kept. Otherwise it lets idle return, notifies RoleSkillLogic for the role and
        /// hands follow-type effects over. If the call-back skill is not found, none of the else
        /// branch runs.
        /// </summary>
        public virtual void NotifyAttackComplete( Skill skill )
        {
            this.m_fSkillMoveDistance = 0;
            this.m_fSkillMoveSpeed = 0;
            this.m_fSkillMoveDelayTime = 0;
            this.m_sCurrSkillName = string.Empty;

            if (skill != null && skill.Data.CallBackSkillID != 0 && this.m_AttackActionFSM != null && !IsDead())
            {
                Skill callBackSkill = SkillManager.Instance.GetSkill(skill.Data.CallBackSkillID, skill.Data.Level);
                if (callBackSkill != null)
                {
                    this.m_AttackActionFSM.SetAttackAction(callBackSkill.Data.Action, callBackSkill.Data.SkillID, callBackSkill.Data.Level);
                    this.m_AttackActionFSM.Start();
                    return;
                }
            }
            else
            {
                WorkMgr.JudgeNeedIdle = true;

                if (IsRole())
                {
                    RoleSkillLogic.Instance.NotifyAttackComplete();
                }

                if (m_EffectSkill != null)
                {
                    if (m_AttackEffectId != -1 && m_EffectSkill.Data.EffectFollow == true)
                    {
                        EffectManager.Instance.SetSkillEffectState(m_AttackEffectId, m_EffectSkill);
                    }
                    if (m_SkillEffectId != -1 && m_EffectSkill.Data.EffectFollow == true)
                    {
                        EffectManager.Instance.SetSkillEffectState(m_SkillEffectId, m_EffectSkill);
                    }
                    m_AttackEffectId = -1;
                    m_SkillEffectId = -1;

                    m_EffectSkill = null;
                }
            }
        }
        
        /// <summary>
        /// Unlike NotifyAttackComplete, this starts no call-back skill and stops the effects
        /// outright instead of handing them over.
        /// </summary>
        public void ForceAttackComplete()
        {
            this.m_fSkillMoveDistance = 0;
            this.m_fSkillMoveSpeed = 0;
            this.m_fSkillMoveDelayTime = 0;
            this.m_sCurrSkillName = string.Empty;
            WorkMgr.JudgeNeedIdle = true;
            
            if (IsRole())
            {
                RoleSkillLogic.Instance.ForceAttackComplete();
            }
           
            RemoveSkillEffect();
        }

        public virtual void NotifyCharacterDead()
        {
            RemoveSkillEffect();
            if (IsRole())
            {
                RoleSkillLogic.Instance.ResetForRoleDead();
            }
        }

        /// <summary>
        /// Effect ids are stopped only while m_EffectSkill is set; with no effect skill, both ids
        /// are left untouched.
        /// </summary>
        public void RemoveSkillEffect()
        {
            if (m_EffectSkill != null)
            {
                if (m_AttackEffectId != -1)
                {
                    EffectManager.Instance.StopEffect(m_AttackEffectId);
                }
                if (m_SkillEffectId != -1)
                {
                    EffectManager.Instance.StopEffect(m_SkillEffectId);
                }
                m_AttackEffectId = -1;
                m_SkillEffectId = -1;

                m_EffectSkill = null;
            }
        }

        /// <summary>
        /// Order matters. A requested model load starts first; the state machines, event queue,
        /// bombs and work then run even without a GameObject. Avatar, skill movement, replay,
        /// ground height and scale run only once the object exists.
        /// </summary>
        public virtual void Update()
        {
            if (true == NeedLoadModel && true == m_ModelInited)
            {
                ResetModel();
                Load();
            }

            if (null != m_AttackActionFSM)
            {
                m_AttackActionFSM.Update();
            }

            if (null != m_BeAttackedActionFSM)
            {
                m_BeAttackedActionFSM.Update();
            }

            m_EventQueue.Update();

            foreach (BombAction ba in m_BombList)
            {
                ba.Update();
            }

            WorkMgr.Update();

            if (null == m_Object)
            {
                return;
            }

            this.m_Avatar.Update();

            this.UpdatePosBySkill();
            this.UpdateReplaySkill();


            // Remote characters are put on the surface except in the airborne, delayed, drop,
            // dead-in-air and hit states. Corpse demons are then set 0.8 above it, and since that
            // runs afterwards, it wins.
            if ( IsLocal == false )
            {
                if (this.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.FlyingInTheAir &&
                   this.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.FlyingInTheGround &&
                   this.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.DelayedAction &&
                   this.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.DropInTheAir &&
                   this.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.DeadInTheAir &&
                    this.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.BeAttackedAction)
                {
                    this.UpdateY();
                }

                if (IsCorpseDemon())
                {
                    this.UpdateCorpseDemonY();
                }
            }

            // Scale blend example: with old 1, new 2 and 0.25 s elapsed, the size is 1 + 1 * 0.25
            // / 0.5 = 1.5. The window reaches one frame past ScaleTime and diffTime is clamped, so
            // the last step lands exactly on the target.
            float diffTime = Time.time - m_ScaleBeginTime;
            if ((diffTime <= ScaleTime + Time.deltaTime) && (m_Object.transform.localScale != Vector3.one * Scale))
            {
                diffTime = Mathf.Min(diffTime, ScaleTime);
                m_Object.transform.localScale = Vector3.one * m_OldScale + Vector3.one * (m_Scale - m_OldScale) * diffTime / ScaleTime;
            }
        }

        public virtual void LateUpdate()
        {
            AnimationMgr.Update();
        }

        /// <summary>
        /// Copies Pos to the transform except in the FlyingInTheAir, FlyingInTheGround and
        /// DelayedAction states. It then reapplies facing for non-local characters: characters
        /// whose Type equals the Npc value exactly face LookAt, and the rest face by m_bfaceRight.
        /// </summary>
        public virtual void FixedUpdate()
        {
            if (null != Object)
            {
                if (this.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.FlyingInTheAir &&
                    this.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.FlyingInTheGround &&
                    this.m_BeAttackedActionFSM.m_currentState != BeAttackedActionFSM.FSMState.DelayedAction)
                {
                    Object.transform.position = Pos;
                }

                if (IsLocal == false)
                {
                    if(this.Type == ObjectType.Npc )
                    {
                        SetDirectFaceDirection();
                    }
                    else if (m_bfaceRight)
                    {
                        SetFaceDirection(1f, 0f);
                    }
                    else
                    {
                        SetFaceDirection(-1f, 0f);
                    }
                }
            }

            if( null != m_AttackActionFSM )
            {
                m_AttackActionFSM.FixedUpdate();
            }
            if( null != m_BeAttackedActionFSM )
            {
                m_BeAttackedActionFSM.FixedUpdate();
            }

        // Wandering: a roll of 71 to 99 out of 0 to 99 (29 in 100) heads to a point near a random
        // NPC, offset within a unit circle. Otherwise a random point inside the scene bounds is
        // tried, and it is accepted only when it is more than 1 unit away on some axis and
        // walkable. A rejected point leaves the timer unchanged, so the next fixed step tries
        // again.
        if (RandomMove && Time.time - m_LastRandomMoveTime > m_RandomMovePeriod)
        {
            int w0 = UnityEngine.Random.Range(0, 100);
            if (w0 > 70)
            {
                CharacterManager.Instance.m_Npcs.Clear();
                CharacterManager.Instance.GetAllNpc(ref CharacterManager.Instance.m_Npcs);

                if (CharacterManager.Instance.m_Npcs.Count > 0)
                {
                    int w1 = UnityEngine.Random.Range(0, 100);
                    // The index is w1 modulo the NPC count: with 3 NPCs and w1 = 47, NPC 2 is
                    // chosen.
                    int w2 = w1 % CharacterManager.Instance.m_Npcs.Count;

                    MoveTo(new Vector3(CharacterManager.Instance.m_Npcs[w2].Pos.x + UnityEngine.Random.insideUnitCircle.x, 0, CharacterManager.Instance.m_Npcs[w2].Pos.z + UnityEngine.Random.insideUnitCircle.y));
                }

                m_LastRandomMoveTime = Time.time;
            }
            else
            {
                float x = UnityEngine.Random.Range(SceneManager.Instance.CurrSceneMinX, SceneManager.Instance.CurrSceneMaxX);
                float z = UnityEngine.Random.Range(SceneManager.Instance.CurrSceneMinZ, SceneManager.Instance.CurrSceneMaxZ);

                if (Mathf.Abs(Pos.x - x) > 1f || Mathf.Abs(Pos.z - z) > 1f)
                {
                    if (Pathfinder.Instance.CanWalk(x, z))
                    {
                        MoveTo(new Vector3(x, 0, z));
                        m_LastRandomMoveTime = Time.time;
                    }
                }
            }
        }
        }
        
        /// <summary>
        /// Clearing NeedLoadModel first keeps Update from starting the load again next frame.
        /// ChangeAllAvatar is applied right after queuing, before the model arrives.
        /// </summary>
        private void Load()
        {
            NeedLoadModel = false;
            m_Loading = true;

            m_LoadTaskId = ResourceManager.Instance.AddTaskModelQueue(ModelFile, LoadedAction);
            ChangeAllAvatar();
        }

        /// <summary>
        /// Resource callback for the model. It ignores results arriving after Release or Reset and
        /// replaces any previous object. It then sets the height (very high while a map still needs
        /// loading), instantiates at Pos, builds new attack and hit machines, reads the collider
        /// radius, collects materials, applies base and avatar settings, starts the idle loop and
        /// fires OnObjectLoaded. m_Loading ends false on every path.
        /// </summary>
        private void LoadedAction(UnityEngine.Object obj)
        {
            if (null == obj)
            {
                m_Log.ErrorFormat("Load Model {0} failed!", ModelFile);
            }
            else
            {
                if (m_ModelReleased)
                {
                    m_Loading = false;
                    return;
                }

                if (null != m_Object)
                {
                    UnityEngine.Object.Destroy(m_Object);
                    m_Object = null;
                }

                // Y is set before instantiation so the object is created at the chosen height.
                UpdateY();

                if( SceneManager.Instance.NeedLoadMap ==true )
                {
                    UpdateToVeryHighHeight(); //new event need load map check
                }

                m_Object = UnityEngine.Object.Instantiate(obj, Pos, Quaternion.identity) as GameObject;
                if (null == m_Object)
                {
                    m_Log.ErrorFormat("Instantiate Model {0} failed!", ModelFile);
                }

                m_AttackActionFSM = new AttackActionFSM( this );
                m_BeAttackedActionFSM = new BeAttackedActionFSM( this );

                CapsuleCollider cc = this.Object.GetComponent<CapsuleCollider>();
                if (cc != null)
                {
                    m_fColliderRadius = cc.radius;
                }

                Renderer[] renderers = m_Object.GetComponentsInChildren<Renderer>();
                
                foreach ( Renderer r in renderers )
                {
                    foreach (Material mat in r.materials)
                    {
                        if (mat != null)
                        {
                            m_MeshMaterials.Add(mat);
                        }
                    }
                }

                RefreshBaseObject();
                RefreshAvatarObject();
                UpdateHeight();

                if ( null != m_Object )
                {
                    // When the model carries an AnimationConfig, it supplies MoveStep.
                    AnimationConfig ac = m_Object.GetComponent<AnimationConfig>();
                    if (null != ac)
                    {
                        MoveStep = ac.MoveSpeed;
                    }
                    
                    m_AnimationCfg = m_Object.GetComponent<AnimationConfig>();

                    if( AnimationMgr != null )
                    {
                        AnimationMgr.PlayAnimation(AnimationManager.AnimationType.Idle, AnimationManager.AnimationPriority.Lowest, WrapMode.Loop, false);
                    }
                    OnObjectLoaded();

                    if( m_AnimAudioManger != null )
                    {
                        m_AnimAudioManger.Load();
                    }
                }
            }

            m_Loading = false;
        }

        /// <summary>
        /// Invokes the registered callback, then adds a head info entry for non-local characters
        /// whose Id is above 6, and applies the stored facing to non-local models. Head info errors
        /// are logged, so the facing step still runs.
        /// </summary>
        protected virtual void OnObjectLoaded()
        {
            if (null != m_OnObjectLoadedEventHandler)
            {
                m_OnObjectLoadedEventHandler(this);
            }

            try
            {
                if (Id > 6 && !IsLocal)
                {
                    if( IsRole() == true && Id > 0 )
                    {
                        DlgHeadInfo.singleton.DelPlayer(this); // now we load role while PlayerRole load, so ID is not ok first, del first to avoid UI repeat
                    }
                    DlgHeadInfo.singleton.AddPlayer(this);
                }
            }
            catch (Exception ex)
            {
                m_Log.Error(ex.Message);
            }

            if (!IsLocal)
            {
                if (m_bfaceRight)
                {
                    SetFaceDirection(1f, 0f);
                }
                else
                {
                    SetFaceDirection(-1f, 0f);
                }
            }
        }

        /// <summary>
        /// Local models are parented to the UI root. The object survives scene loads and gets a
        /// kinematic, gravity-free, rotation-locked rigidbody, which is added for non-local models
        /// that lack one. Player-like models keep animating even when off screen, and Scale is
        /// applied last.
        /// </summary>
        public void RefreshBaseObject()
        {
            if (null != m_Object)
            {
                if (m_bIsLocal)
                {
                    m_Object.transform.parent = Singleton<UIManager>.singleton.uiRoot;
                }

                AnimationMgr.SetAnimation(this);
                m_AnimAudioManger.SetCharacter(this);

                UnityEngine.Object.DontDestroyOnLoad(m_Object.transform.gameObject);
                UpdateHeight();

                if (null == m_Object.rigidbody && !m_bIsLocal)
                {
                    m_Object.AddComponent<Rigidbody>();
                }

                if (null != m_Object.rigidbody)
                {
                    m_Object.rigidbody.isKinematic = true;
                    m_Object.rigidbody.useGravity = false;
                    m_Object.rigidbody.freezeRotation = true;
                }
                else
                {
                    m_Log.ErrorFormat("Model {0} has NOT rigidbody!", ModelFile);
                }

                if ( IsPlayer() || IsPlayerMonster() || IsPlayerMirror() )
                {
                    if (null != m_Object.animation)
                    {
                        m_Object.animation.cullingType = AnimationCullingType.AlwaysAnimate;
                    }

                    m_Object.AddComponent<SkinnedMeshRenderer>();
                }


                m_Object.transform.localScale = Vector3.one * Scale;
            }
        }

        /// <summary>
        /// Non-player-like models animate only when rendered. Unless the avatar is loading, scale
        /// is applied with its X sign matching the facing. Local models then get the local display
        /// setup; other players go to layer 9, and everything else goes to layer 10.
        /// </summary>
        public void RefreshAvatarObject()
        {
            if (null != m_Object)
        {
                if (null != m_Object.animation && !(IsPlayer() || IsPlayerMonster() || IsPlayerMirror()))
        {
                    m_Object.animation.cullingType = AnimationCullingType.BasedOnRenderers;
                }

                if (!m_Avatar.IsLoading)
        {
                    m_Object.transform.localScale = Vector3.one * Scale;
            if (m_bfaceRight)
            {
                if (m_Object.transform.localScale.x < 0)
                {
                    m_Object.transform.localScale = new Vector3(-m_Object.transform.localScale.x, m_Object.transform.localScale.y, m_Object.transform.localScale.z);
                }
            }
            else
            {
                if (m_Object.transform.localScale.x > 0)
                {
                    m_Object.transform.localScale = new Vector3(-m_Object.transform.localScale.x, m_Object.transform.localScale.y, m_Object.transform.localScale.z);
                }
            }
        }

                if ( m_bIsLocal )
            {
                    RefreshLocalObject(m_Object);
            } 
            else
            {
                    if (IsPlayer())
            {
                        SetToLayer(m_Object.transform, 9);
            }
            else
            {
                        SetToLayer(m_Object.transform, 10);
            }
        }
            }
        }

        /// <summary>
        /// Moves the whole hierarchy to layer 21, turns off light probes, sets render queue 3000 on
        /// every material, and destroys the root's rigidbody and collider. Does nothing for a null
        /// object.
        /// </summary>
        public static void RefreshLocalObject(GameObject go)
        {
            if (null == go)
            {
                return;
            }

            SetToLayer(go.transform, 21);

            Renderer[] renderers = go.GetComponentsInChildren<Renderer>( true );
            if( renderers != null )
            {
                foreach (Renderer r in renderers)
                {
                    if( null != r )
                    {
                        r.useLightProbes = false;
                        
                        if( r.materials != null )
                        {
                            foreach ( Material mat in r.materials )
                            {
                                mat.renderQueue = 3000;
                            }
                        }
                    }
                }
            }

            UnityEngine.Object.Destroy(go.rigidbody);
            UnityEngine.Object.Destroy(go.collider);
        }

        /// <summary>
        /// Puts the character 1000 units above the current surface height; UpdateY brings it back
        /// to the surface.
        /// </summary>
        public void UpdateToVeryHighHeight()
        {
            m_Pos.y = SceneManager.Instance.m_currSurfaceHeight + 1000;
        }

        public void UpdateY()
        {
            m_Pos.y = SceneManager.Instance.m_currSurfaceHeight;
        }

        public void UpdateCorpseDemonY()
        {
            m_Pos.y = 0.8f + SceneManager.Instance.m_currSurfaceHeight;
        }

        public void UpdateHeight()
        {
            if (null != m_Object && null != m_Object.collider)
            {
                Height = m_Object.collider.bounds.size.y;
            }
        }

        /// <summary>
        /// Movement is not immediate: it goes through the event queue as a normal MoveEvent,
        /// handled in a later Update.
        /// </summary>
        public void MoveTo(Vector3 postion)
        {
            MoveEvent me = new MoveEvent();
            me.Type = MoveType.Normal;
            me.TargetPos = postion;

            PushEvent(me);
        }

        /// <summary>
        /// Reconciles with a given x and z. Roles, pets, mirrors and player aliens always snap,
        /// while others snap only when 1 or more units away; all then get a move event to that
        /// spot. Example: a monster 0.5 away is not snapped and walks there instead. A snap sets y
        /// to 0.
        /// </summary>
        public void VerifyPos(float x, float z)
        {
            Vector3 position = new Vector3(x, 0, z);

            float f1 = (Vector2.Distance(new Vector2(Pos.x, Pos.z), new Vector2(position.x, position.z)));

            if (this.IsRole() || this.IsPet() || this.IsPlayerMirror() || this.IsPlayerMonster() || f1 >= 1)
            {
                Pos = position;
            }

            MoveTo(position);
        }

        /// <summary>
        /// Each event is stamped with this character before it is queued.
        /// </summary>
        public void PushEvent(Event e)
        {
            e.Character = this;

            m_EventQueue.Push(e);
        }

        public void ClearAllEvent()
        {
            m_EventQueue.Clear();
        }

        /// <summary>
        /// Keeps one handler only: a new registration replaces the old one, and Release and Reset
        /// clear it.
        /// </summary>
        public void RegisterOnObjectLoadedEventHandler(OnObjectLoadedEventHandler eventHandler)
        {
            m_OnObjectLoadedEventHandler = eventHandler;
        }

        /// <summary>
        /// Recurses through every descendant transform.
        /// </summary>
        public static void SetToLayer(Transform root, int layer)
        {
            root.gameObject.layer = layer;
            foreach (Transform child in root)
            {
                SetToLayer(child, layer);
            }
        }

        /// <summary>
        /// Flags and part ids in these setters are always stored, but the avatar is changed only
        /// after InitModel has run; ChangeAllAvatar reapplies the stored values after a load.
        /// </summary>
        public void RefreshDress(bool show)
        {
            m_ShowDress = show;

            if (m_ModelInited)
            {
                m_Avatar.RefreshDress(show);
            }
        }

        public void RefreshDevil(bool show)
        {
            m_ShowDevil = show;

            if (m_ModelInited)
            {
                m_Avatar.RefreshDevil(show);
            }  
        }

        public void ChangeDevilAvatar( int Id )
        {
            m_DevilId = Id;

            if ( m_ModelInited )
        {
                m_Avatar.ChangeAvatarDevil( Id );
            }
        }

        public void ChangeDressAvatar(int Id)
        {
            m_DressID = Id;
            if(m_ModelInited)
            {
                m_Avatar.ChangeAvatarDress(Id);
            }
        }
        public void ChangeArmourAvatar( int Id )
        {
            m_AmourId = Id;

            if ( m_ModelInited )
            {
                m_Avatar.ChangeAvatarArmour( Id );
            }
        }

        public void ChangeAllAvatar(int csvHumanoidId)
        {
        }

        /// <summary>
        /// Reapplies the visibility flags, then one part set by priority: devil if shown, else
        /// dress if shown, else armour. Does nothing before InitModel.
        /// </summary>
        public void ChangeAllAvatar()
        {
            if (m_ModelInited)
            {
                RefreshDevil(m_ShowDevil);
                RefreshDress(m_ShowDress);

                if (m_ShowDevil)
                {
                    m_Avatar.ChangeAvatarDevil(m_DevilId);
                }
                else if (m_ShowDress)
                {
                    m_Avatar.ChangeAvatarDress(m_DressID);
                }
                else
                {
                    m_Avatar.ChangeAvatarArmour(m_AmourId);
                }
            }
        }

        public void UpdateAnimAudio(string name, AnimationState state)
        {
            if( m_AnimAudioManger != null )
            {
                m_AnimAudioManger.UpdateAnimAudio(name, state);
            }
        }

        /// <summary>
        /// Schedules CallNumber bomb calls, the first after CallDelayTime ms and each later one
        /// CallInterval ms after the last. Example: delay 200, interval 100 and count 3 give now +
        /// 0.2, 0.3 and 0.4 s. An inactive pooled bomb is reused, otherwise a new one is added, and
        /// each is also given to the attack machine's bomb list when there is one. An unknown
        /// action id does nothing.
        /// </summary>
        public void InitBomb(int ActionID, Vector3 InitPos, bool bReplay)
        {
            DataBombaction data = DataBombactionManager.Instance.GetDataByActionID(ActionID);
            if (data != null)
            {
                float nextCallTime = Time.time + data.CallDelayTime * 0.001f;
                for (int i = 0; i < data.CallNumber; i++)
                {
                    BombAction ba = null;
                    // When several bombs are inactive, the last one in the list is taken.
                    foreach (BombAction it in m_BombList)
                    {
                        if (!it.IsActive)
                        {
                            ba = it;
                        }
        }

                    if (ba == null)
                    {
                        ba = new BombAction();
                        m_BombList.Add(ba);
                    }

                    ba.Init(ActionID, InitPos, i, nextCallTime, bReplay);
                    ba.SetCaster(this);
                    if (m_AttackActionFSM != null)
                    {
                        m_AttackActionFSM.m_BombActionList.Add(ba);
                    }
                    nextCallTime += data.CallInterval * 0.001f;
                }
            }
        }

        /// <summary>
        /// Same scheduling, except bFaceRight is passed to SetCaster instead of the character
        /// alone.
        /// </summary>
        public void InitBomb(int ActionID, Vector3 InitPos, bool bReplay, bool bFaceRight)
        {
            DataBombaction data = DataBombactionManager.Instance.GetDataByActionID(ActionID);
            if (data != null)
            {
                float nextCallTime = Time.time + data.CallDelayTime * 0.001f;
                for (int i = 0; i < data.CallNumber; i++)
                {
                    BombAction ba = null;
                    foreach (BombAction it in m_BombList)
                    {
                        if (!it.IsActive)
                        {
                            ba = it;
                        }
                    }

                    if (ba == null)
                    {
                        ba = new BombAction();
                        m_BombList.Add(ba);
                    }

                    ba.Init(ActionID, InitPos, i, nextCallTime, bReplay);
                    ba.SetCaster(this, bFaceRight);
                    if (m_AttackActionFSM != null)
                    {
                        m_AttackActionFSM.m_BombActionList.Add(ba);
                    }
                    nextCallTime += data.CallInterval * 0.001f;
                }
            }
        }

        public bool IsBombActive()
        {
            for (int i = 0; i < m_BombList.Count; i++)
            {
                if (m_BombList[i].IsActive)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Converts the string into a packed RGB value, stores it as SkinColor and tints every
        /// collected material; without a loaded model, only SkinColor changes.
        /// </summary>
        public void ChangeSkinColor(string skincolor)
        {
            UInt32 color = 0;
            CameraManager.Instance.GetHexInString(skincolor, "", ref color);
            SkinColor = XMath.IntRGBToColor(color);

            if (Object != null)
            {
                foreach (Material mat in m_MeshMaterials)
            {
                    mat.color = SkinColor;
            }
        }
        }
    }
}
