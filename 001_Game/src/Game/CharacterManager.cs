/*
 * Keeps the client's registry of every character in the current scene in an id-keyed dictionary,
 * plus display-only local characters and login-screen preview players, and drives their per-frame
 * Update, LateUpdate and FixedUpdate. Server messages about sight, death, relive, HP and devil
 * form arrive through the On... handlers. These create or reinitialise Player, Monster, Npc, Pet
 * and CorpseDemon objects through AddCharacter, which draws from a per-type object pool where one
 * exists. RemoveChareacter hands them back through ReleaseToObjectPool. Bosses flagged for a
 * warning are queued with a due time and spawned later by DelayLoadWarningBoss, with any early
 * level-attribute data parked until the monster exists. LateUpdate removes monsters queued in
 * DeleteMonsters and, in the main city, switches account when the role or all NPCs stay missing
 * too long, while a timed pass hides or shows other players and their pets according to user
 * settings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Logic;
using Game.Data;
using Game.UI;
using client.protocol;
using log4net;
using Flags;

namespace Game
{
    sealed class CharacterManager
    {
        /// <summary>
        /// 场景中最多同时显示4个伤害来源
        /// </summary>
        const int MaxShowAttackerNum = 4;
        /// <summary>
        /// Off-map coordinates. ReleaseToObjectPool parks pooled NPCs here, and both active-monster
        /// counts skip any character whose x or z equals these values.
        /// </summary>
        public const float INVALIDPOSX = 10000f;
        public const float INVALIDPOSZ = 10000f;

        static readonly ILog m_Log = LogManager.GetLogger(typeof(CharacterManager));

        /// <summary>
        /// Time.time when the role was first found missing in the main city, or 0 while it is
        /// present. LateUpdate compares the elapsed time against GameConfig.RoleDisappearPeriod.
        /// </summary>
        float m_LastRoleDisappear = 0;

        /// <summary>
        /// Same timer as m_LastRoleDisappear, but it starts when the main city has no NPCs at all.
        /// It uses the same period.
        /// </summary>
        float m_LasNPCDisappear = 0;

        /// <summary>
        /// Server-synchronised characters keyed by id, including the role itself. Nearly every
        /// query below walks the whole dictionary, so lookups other than by id are linear in the
        /// number of characters.
        /// </summary>
        Dictionary<uint, Character> m_Characters = new Dictionary<uint, Character>();
        /// <summary>
        /// Entries here never go back to a pool. RemoveLocalCharacter and RemoveAllLocal call
        /// Release on them directly.
        /// </summary>
        Dictionary<uint, Character> m_LocalCharacters = new Dictionary<uint, Character>();//与其他角色无关，例如addModel的本地人物

        int m_SelectedEffectId = EffectManager.ErrorEffectId;

        /// <summary>
        /// Per-type reuse pools, each built with the count shown. AddCharacter takes objects from
        /// them, and ReleaseToObjectPool offers them back, calling Reset when PutObject accepts the
        /// object and Release when it does not.
        /// </summary>
        ObjectPool<Player> m_PlayersPool = new ObjectPool<Player>(10);
        ObjectPool<Monster> m_MonstersPool = new ObjectPool<Monster>(20);
        ObjectPool<Npc> m_NpcsPool = new ObjectPool<Npc>(5);
        ObjectPool<Pet> m_PetsPool = new ObjectPool<Pet>(10);
        ObjectPool<CorpseDemon> m_CorpseDemonPool = new ObjectPool<CorpseDemon>(5);

        List<uint> m_PKListMonster = new List<uint>();
        List<uint> m_PKAttackers = new List<uint>();
        /// <summary>
        /// Ids queued for removal. LateUpdate removes them only after every character's LateUpdate
        /// has run, then clears the list, so m_Characters does not change inside the foreach loops,
        /// where a change would throw.
        /// </summary>
        public List<uint> DeleteMonsters = new List<uint>();

        /// <summary>
        /// Parallel to m_DelayMonsterTimeList: entry i there is the Time.time at which entry i here
        /// spawns. Every add and remove must touch both lists at the same index, or later entries
        /// pair with the wrong time.
        /// </summary>
        public List<SnapShotMonsterData> m_DelayMonsterDataList = new List<SnapShotMonsterData>();
        public List<float> m_DelayMonsterTimeList = new List<float>();
        /// <summary>
        /// Level-attribute snapshots received before their monster exists. DelayLoadWarningBoss
        /// reads them back when the delayed boss with the same id spawns. RemoveDelayMonster and
        /// ClearDelayMonster drop them.
        /// </summary>
        public List<SnapShotLevelMonsterData> m_LevelMonsterDataList = new List<SnapShotLevelMonsterData>();

        public List<Character> m_Npcs = new List<Character>();

        /// <summary>
        /// Preview players for the login screen, keyed by the caller's index. They live outside
        /// m_Characters, are not updated by the loops below, and are released rather than pooled.
        /// </summary>
        Dictionary<int, Player> m_LoginCharList = new Dictionary<int, Player>();

        /// <summary>
        /// Seconds between passes of UpdateShieldCharacters. The interval is measured with
        /// Time.realtimeSinceStartup, so it ignores Time.timeScale.
        /// </summary>
        public float ShieldUpdateTime = 1.0f;
        float m_LastShieldTime;

        /// <summary>
        /// SelectedCharacter resolves this id through FindCharacter on every read, so it returns
        /// null as soon as that character leaves m_Characters.
        /// </summary>
        public uint SelectCharacterId { get; set; }

        public ushort PlayerRoleDressCsvId { get; set; }

        public Character SelectedCharacter
        {
            get
            {
                return FindCharacter(SelectCharacterId);
            }
        }

        public static CharacterManager Instance
        {
            get
            {
                return m_Instance;
            }
        }

        private CharacterManager()
        {
        }

        public int Count
        {
            get
            {
                return m_Characters.Count;
            }
        }

        public Dictionary<uint, Character> Characters
        {
            get
            {
                return m_Characters;
            }
        }

        /// <summary>
        /// Appends to list without clearing it first, so callers wanting a fresh result pass an
        /// empty list. The other Get... collectors below follow the same rule.
        /// </summary>
        public void GetAllNpc(ref List<Character> list)
        {
            foreach (var v in m_Characters)
            {
                if (v.Value != null &&
                    v.Value.IsNpc())
                {
                    list.Add(v.Value);
                }
            }
        }

        /// <summary>
        /// Other players are entries that report IsPlayer but not IsRole. GetPlayerCountExceptMe
        /// uses the same test, and AddCharacter uses that count for its visibility cap.
        /// </summary>
        public void GetAllPlayerExceptMe(ref List<Character> list)
        {
            foreach (var v in m_Characters)
            {
                if (v.Value != null &&
                    v.Value.IsPlayer() && !v.Value.IsRole())
                {
                    list.Add(v.Value);
                }
            }
        }

        public int GetPlayerCountExceptMe()
        {
            int nCount = 0;
            foreach (var v in m_Characters)
            {
                if (v.Value != null &&
                    v.Value.IsPlayer() && !v.Value.IsRole())
                {
                    nCount++;
                }
            }
            return nCount;
        }

        public int GetNpcCount()
        {
            int n = 0;
            foreach (var v in m_Characters)
            {
                if (v.Value != null &&
                    v.Value.IsNpc())
                {
                    n++;
                }
            }
            return n;
        }

        /// <summary>
        /// Keeps only pets whose MasterId differs from PlayerRole.Instance.Id, so the role's own
        /// pet is never returned.
        /// </summary>
        public void GetAllPetExceptMe(ref List<Character> list)
        {
            foreach (var v in m_Characters)
            {
                if (v.Value != null &&
                    v.Value.IsPet())
                {
                    Pet pet = (v.Value as Pet);
                    if (pet.MasterId != PlayerRole.Instance.Id)
                    {
                        list.Add(v.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Matches by bit mask: an entry is included when its Type shares any bit with the
        /// requested ECharType, so characters stored with combined types match each of their parts.
        /// Each call returns a new list.
        /// </summary>
        public List<Character> GetCharacters(ECharType type)
        {
            List<Character> list = new List<Character>();

            foreach (var v in m_Characters)
            {
                if (v.Value != null &&
                    (v.Value.Type & (int)type) > 0)
                {
                    list.Add(v.Value);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the same result as FindCharacter, with null for an unknown id.
        /// </summary>
        public Character GetCharacter(uint id)
        {
            if (m_Characters.ContainsKey(id))
                return m_Characters[id];

            return null;
        }

        public void Init()
        {
        }

        /// <summary>
        /// Preset positions, paired index by index with m_PreSetMapZOffset (24 entries each).
        /// CreatePlayerInMainCity removes the front pair each time its pool builds a brand-new
        /// Player, so each pair is handed out once per process. For example, the first new player
        /// gets (15.11, 10.11); once all 24 pairs are used, new players take their snapshot
        /// position instead.
        /// </summary>
        public static List<float> m_PreSetMapXOffset = new List<float>()
        {
            15.11f,
            11.92065f,
            16.34614f,
            21.99098f,
            23.43049f,
            12.87214f,
            16.36425f,
            12.56471f,
            22.2725f,
            13.31461f,
            15.37054f,
            12.15497f,
            15.53943f,
            20.19375f,
            18.55644f,
            18.50704f,
            12.94884f,
            20.12165f,
            10.51382f,
            19.00f,
            17.57659f,
            20.40f,
            19.35f,
            22.50f,
        };

        /// <summary>
        /// Must stay the same length as m_PreSetMapXOffset, because only the X list's count is
        /// checked before both lists are indexed and trimmed.
        /// </summary>
        public static List<float> m_PreSetMapZOffset = new List<float>()
        {
            10.11f,
            12.20731f,
            11.11788f,
            10.0152f,
            10.24718f,
            9.6177f,
            12.10953f,
            9.42219f,
            11.70608f,
            10.77945f,
            12.97013f,
            10.08999f,
            11.9041f,
            10.08169f,
            9.61492f,
            12.8327f,
            10.02717f,
            9.68231f,
            10.75814f,
            10.85388f,
            10.36262f,
            9.9101f,
            11.05f,
            12.30f,
        };

        /// <summary>
        /// Built during type initialisation. With the private constructor, this is the only
        /// instance, so all instance state above is shared by every caller of Instance.
        /// </summary>
        static readonly CharacterManager m_Instance = new CharacterManager();

        /// <summary>
        /// Releases scene and local characters only. Login preview players need
        /// ClearLoginCharacter.
        /// </summary>
        public void Release()
        {
            RemoveAll();
            RemoveAllLocal();
        }

        public void Reset()
        {

        }

        /// <summary>
        /// Runs in this order each frame: the throttled shield pass, then every scene and local
        /// character, then any due boss spawns. Character.Update must not add or remove entries in
        /// these dictionaries while they are being enumerated.
        /// </summary>
        public void Update()
        {
            UpdateShieldCharacters();

            foreach (var v in m_Characters)
            {
                v.Value.Update();
            }

            foreach (var v in m_LocalCharacters)
            {
                v.Value.Update();
            }

            DelayLoadWarningBoss();
        }

        /// <summary>
        /// Spawns queued bosses whose due time has passed. For each due entry, it first pulls out
        /// the parked level snapshot with the same id, then spawns through OnMonsterEnterSight,
        /// applies the snapshot to the new monster, and finally removes the entry from both
        /// parallel lists. Once the queue is empty, it clears the joystick boss warning and any
        /// leftover parked data.
        /// </summary>
        public void DelayLoadWarningBoss()
        {
            if (m_DelayMonsterDataList.Count > 0)
            {
                for (int i = 0; i < m_DelayMonsterTimeList.Count; i++)
                {
                    if (Time.time >= m_DelayMonsterTimeList[i])
                    {
                        SnapShotLevelMonsterData data = null;
                        int j;
                        for (j = 0; j < m_LevelMonsterDataList.Count; j++)
                        {
                            if (m_LevelMonsterDataList[j].m_dwID == m_DelayMonsterDataList[i].m_dwID)
                            {
                                data = m_LevelMonsterDataList[j];
                                // Removed from the parked list as it is taken, so the same
                                // snapshot is never applied twice.
                                m_LevelMonsterDataList.RemoveAt(j);
                                break;
                            }
                        }

                        Monster monster = OnMonsterEnterSight(m_DelayMonsterDataList[i]);
                        if (data != null && monster != null)
                        {
                            SetLevelMonsterAttr(monster, data);
                        }

                        m_DelayMonsterDataList.RemoveAt(i);
                        m_DelayMonsterTimeList.RemoveAt(i);
                        // Steps back after removal so the entry shifted into slot i is checked.
                        // For example, if entries 0 and 1 are both due, removing 0 moves the
                        // second to index 0, and i-- makes the loop revisit it.
                        i--;
                    }
                }

                // The check sits outside the loop, so it also runs on frames where nothing became
                // due. It only fires once the queue has fully drained.
                if (m_DelayMonsterDataList.Count == 0)
                {
                    DlgJoyStick2.singleton.ClearBossWarning();
                    ClearDelayMonster();
                }
            }
        }

        /// <summary>
        /// Calls LateUpdate on every character, then flushes DeleteMonsters, then runs two
        /// main-city watchdogs that call Login.Instance.ChangeAccount. The first fires when the
        /// role is missing from m_Characters or has no GameObject; the second fires when no NPC
        /// remains. Each must persist longer than GameConfig.RoleDisappearPeriod. The role watchdog
        /// returns early, so the NPC watchdog only runs while the role is present.
        /// </summary>
        public void LateUpdate()
        {
            foreach (var v in m_Characters)
            {
                v.Value.LateUpdate();
            }

            foreach (var v in m_LocalCharacters)
            {
                v.Value.LateUpdate();
            }
            {
                {
                    for (int i = 0; i < DeleteMonsters.Count; i++)
                    {
                        RemoveChareacter(DeleteMonsters[i]);
                        // In a single-player ectype, each removed monster is also reported to the
                        // current room through AddOnePreLoadHideMonsterCharacter.
                        if (Ectype.Instance.m_bSingleEctype)
                        {
                            var room = SingleEctype.Instance.GetCurrentRoom();
                            if (room != null)
                            {
                                room.AddOnePreLoadHideMonsterCharacter();
                            }
                        }
                    }
                    DeleteMonsters.Clear();

                    //在温泉池试过角色找不到，增加保护机制
                    if (UIManager.singleton.IsInMainCity())
                    {
                        if (GetCharacter(PlayerRole.Instance.Id) == null || PlayerRole.Instance.Object == null)
                        {
                            // Starts the timer on the first frame the role is missing. For
                            // example, with a period of 10, a role missing at Time.time 50
                            // triggers ChangeAccount on the first frame after 60, and the timer
                            // resets to 0.
                            if (m_LastRoleDisappear == 0)
                            {
                                m_LastRoleDisappear = Time.time;
                            }

                            if (m_LastRoleDisappear != 0 && (Time.time - m_LastRoleDisappear > GameConfig.Instance.RoleDisappearPeriod))
                            {
                                m_LastRoleDisappear = 0;
                                Login.Instance.ChangeAccount();
                            }

                            // Returning here skips the resets below, so the timer keeps running
                            // across frames until the role reappears or the period expires.
                            return;
                        }
                    }

                    // The role is present, or this is not the main city, so any running role timer
                    // is cancelled.
                    m_LastRoleDisappear = 0;


                    // GetNpcCount checks only the NPC type bit, so other character kinds in the
                    // scene do not stop this timer.
                    if (UIManager.singleton.IsInMainCity() && GetNpcCount() == 0)
                    {
                        if (m_LasNPCDisappear == 0)
                        {
                            m_LasNPCDisappear = Time.time;
                        }

                        if (m_LasNPCDisappear != 0 && (Time.time - m_LasNPCDisappear > GameConfig.Instance.RoleDisappearPeriod))
                        {
                            m_LasNPCDisappear = 0;
                            Login.Instance.ChangeAccount();
                        }

                        return;
                    }

                    // NPCs are present, or this is not the main city, so the NPC timer is
                    // cancelled.
                    m_LasNPCDisappear = 0;
                }
            }
        }

        /// <summary>
        /// Forwards the physics step to scene characters and then local characters, in the same
        /// order as Update.
        /// </summary>
        public void FixedUpdate()
        {
            foreach (var v in m_Characters)
            {
                v.Value.FixedUpdate();
            }

            foreach (var v in m_LocalCharacters)
            {
                v.Value.FixedUpdate();
            }
        }

        /// <summary>
        /// Covers scene characters only; local characters are not included.
        /// </summary>
        public void UpdateY()
        {
            foreach (var v in m_Characters)
            {
                v.Value.UpdateY();
            }
        }

        /// <summary>
        /// Drops every queued boss spawn and parked level snapshot without spawning anything. The
        /// joystick boss warning is not cleared here.
        /// </summary>
        public void ClearDelayMonster()
        {
            m_DelayMonsterDataList.Clear();
            m_DelayMonsterTimeList.Clear();
            m_LevelMonsterDataList.Clear();
        }

        /// <summary>
        /// Removes the first queued entry with this id from both parallel lists, then the first
        /// parked snapshot with the same id. Each search stops at its first match, so a duplicated
        /// id leaves later copies in place.
        /// </summary>
        public void RemoveDelayMonster(uint id)
        {
            for (int i = 0; i < m_DelayMonsterDataList.Count; i++)
            {
                if (id == m_DelayMonsterDataList[i].m_dwID)
                {
                    m_DelayMonsterDataList.RemoveAt(i);
                    m_DelayMonsterTimeList.RemoveAt(i);
                    break;
                }
            }
            for (int i = 0; i < m_LevelMonsterDataList.Count; i++)
            {
                if (m_LevelMonsterDataList[i].m_dwID == id)
                {
                    m_LevelMonsterDataList.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Uses a rectangle test on x and z only, ignoring height, and reads the GameObject's
        /// transform rather than Pos. Characters with no loaded Object are skipped. For example,
        /// center (0,0,0) with half ranges 5 and 3 accepts a character at (4.9, y, -3) but not one
        /// at (5.1, y, 0).
        /// </summary>
        public void GetCharacterByRange(Vector3 center, float HalfRangeX, float HalfRangeZ, ref List<Character> chrlist)
        {
            foreach (KeyValuePair<uint, Character> v in m_Characters)
            {
                if (v.Value.Object != null)
                {
                    if (Mathf.Abs(v.Value.Object.transform.position.x - center.x) <= HalfRangeX && Mathf.Abs(v.Value.Object.transform.position.z - center.z) <= HalfRangeZ)
                    {
                        chrlist.Add(v.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the existing local character for an id unchanged, without registering
        /// eventHandler again. The two type checks are independent, so when both bits are set the
        /// CorpseDemon assigned second is the one stored. A type with neither bit returns null and
        /// stores nothing.
        /// </summary>
        public Character AddLocalCharacter(uint id, int type, Character.OnObjectLoadedEventHandler eventHandler)
        {
            Character character = FindLocalCharacter(id);

            if (character != null)
                return character;

            if ((Character.PLAYER & type) != 0)
            {
                character = new Player();
                character.Type = Character.PLAYER;
            }
            if ((Character.CORPSEDEMON & type) != 0)
            {
                character = new CorpseDemon();
                character.Type = Character.CORPSEDEMON;
            }

            if (character != null)
            {
                m_LocalCharacters.Add(id, character);

                character.Id = id;
                character.InitModel();
                // Local characters start at the origin and are flagged IsLocal. They are kept
                // apart from m_Characters, so id lookups and range queries there never see them.
                character.Pos = Vector3.zero;
                character.IsLocal = true;
                character.RegisterOnObjectLoadedEventHandler(eventHandler);
            }
            return character;
        }

        /// <summary>
        /// Returns the smallest id from 12 upward that is neither in m_Characters nor equal to
        /// Login.Instance.m_RoleId. For example, with 12 and 13 taken and a role id of 14, it
        /// returns 15. Local characters are not checked.
        /// </summary>
        public uint AllocId()
        {
            uint id = 12;
            while (FindCharacter(id) != null || id == Login.Instance.m_RoleId)
            {
                id++;
            }
            return id;
        }

        /// <summary>
        /// 主城场景，在视野范围内的角色
        /// </summary>
        public Character CreatePlayerInMainCity(uint id)
        {
            // Does the same as the PLAYER branch of AddCharacter, plus preset positions: an
            // existing id is returned unchanged. When the pool had to construct a new Player, it
            // takes the next preset offset pair and sets m_bUsePosInPoolSet, which tells
            // OnPlayerEnterSight to keep that position instead of the snapshot one.
            Character character = FindCharacter(id);
            if (character != null)
                return character;
            bool newObject = false;
            character = m_PlayersPool.GetObject(ref newObject);
            character.Type = Character.PLAYER;
            // Head HP bars of other players are hidden while the role has PK protection.
            character.ShowHp = !PlayerRole.Instance.PKProtect;

            if (newObject)
            {
                if (m_PreSetMapXOffset.Count > 0)
                {
                    character.m_bUsePosInPoolSet = true;
                    character.VerifyPos(m_PreSetMapXOffset[0], m_PreSetMapZOffset[0]);

                    m_PreSetMapXOffset.RemoveAt(0);
                    m_PreSetMapZOffset.RemoveAt(0);
                }
            }

            if (character != null)
            {
                // Stored before the visibility check, so the player count below already includes
                // this character.
                m_Characters[id] = character;
                character.Id = id;

                if (GameConfig.Instance.HideNpc == false || !character.IsNpc())
                {
                    // Loads the model unless the config hides NPCs and this is an NPC. Other
                    // players load only when their id is at most 6, or when the other-player count
                    // is within UserConfig.VisiblePlayerCount and players are not set invisible.
                    // For example, with a cap of 5 and five other players present, this sixth one
                    // gets no model now; UpdateShieldCharacters may load it later.
                    if (!character.IsPlayer() || character.IsRole() || character.Id <= 6 ||
                        (GetPlayerCountExceptMe() <= UserConfig.Instance.VisiblePlayerCount && !UserConfig.Instance.UnvisiblePlayer))
                    {
                        character.InitModel();
                    }
                }

                // Characters in the role's friendly faction get a green name.
                if (PlayerRole.Instance.IsFriendFaction(character))
                {
                    character.NameColor = Color.green;
                }
            }

            return character;
        }

        /// <summary>
        /// Returns an existing character for the id unchanged, even if its type differs from the
        /// request. Otherwise, the first matching bit in the order ROLE, PLAYER, MONSTER, NPC, PET,
        /// CORPSEDEMON, PLAYERMONSTER, PLAYERMIRROR, NPCPLAYER chooses the object. Pooled types
        /// come from their pool, the last three are constructed fresh, and ROLE uses the PlayerRole
        /// singleton. An unmatched type returns null and stores nothing.
        /// </summary>
        public Character AddCharacter(uint id, int type)
        {
            Character character = FindCharacter(id);

            if (character != null)
                return character;

            if ((Character.ROLE & type) != 0)
            {
                character = PlayerRole.Instance;
                // The role carries both the ROLE and PLAYER bits, so tests on the PLAYER bit also
                // match it. ReleaseToObjectPool checks ROLE first, which keeps the role out of the
                // player pool. Guild name and id are cleared each time the role is registered.
                character.Type = Character.ROLE + Character.PLAYER;
                PlayerRole.Instance.GuildName = string.Empty;
                PlayerRole.Instance.GuildID = 0;
            }
            else if ((Character.PLAYER & type) != 0)
            {
                character = m_PlayersPool.GetObject();
                character.Type = Character.PLAYER;
                character.ShowHp = !PlayerRole.Instance.PKProtect;
            }
            else if ((Character.MONSTER & type) != 0)
            {
                character = m_MonstersPool.GetObject();
                character.Type = Character.MONSTER;
            }
            else if ((Character.NPC & type) != 0)
            {
                character = m_NpcsPool.GetObject();
                character.Type = Character.NPC;
            }
            else if ((Character.PET & type) != 0)
            {
                character = m_PetsPool.GetObject();
                character.Type = Character.PET;
            }
            else if ((Character.CORPSEDEMON & type) != 0)
            {
                character = m_CorpseDemonPool.GetObject();
                character.Type = Character.CORPSEDEMON;
            }
            else if ((Character.PLAYERMONSTER & type) != 0)
            {
                //只在战场出现,不需要复用，仅7个
                character = new PlayerMonster();
                character.Type = Character.PLAYERMONSTER;
            }
            else if ((Character.PLAYERMIRROR & type) != 0)
            {
                //只在战场出现,不需要复用，仅7个
                character = new PlayerMirror();
                character.Type = Character.PLAYERMIRROR;
            }
            else if ((Character.NPCPLAYER & type) != 0)
            {
                character = new NpcPlayer();
                // Gets both the NPCPLAYER and PLAYER bits, so player-bit checks, including
                // ReleaseToObjectPool's PLAYER branch, treat it as a player.
                character.Type = Character.NPCPLAYER + Character.PLAYER;
            }


            // Applies the same storage, visibility and name-colour rules as
            // CreatePlayerInMainCity.
            if (character != null)
            {
                m_Characters[id] = character;
                character.Id = id;

                if (GameConfig.Instance.HideNpc == false || !character.IsNpc())
                {
                    if (!character.IsPlayer() || character.IsRole() || character.Id <= 6 ||
                        (GetPlayerCountExceptMe() <= UserConfig.Instance.VisiblePlayerCount && !UserConfig.Instance.UnvisiblePlayer))
                    {
                        character.InitModel();
                    }
                }

                if (PlayerRole.Instance.IsFriendFaction(character))
                {
                    character.NameColor = Color.green;
                }
            }
            return character;
        }

        /// <summary>
        /// Chooses the pool by the first matching bit, in the same order as AddCharacter, and never
        /// pools the role. NPCs are first moved to the off-map INVALIDPOS point. The object is
        /// Reset when PutObject returns true; when it returns false, or the type has no pool, the
        /// object is Released. Removing the entry from m_Characters is left to the caller.
        /// </summary>
        private void ReleaseToObjectPool(Character c)
        {
            bool putToPool = false;

            if ((Character.ROLE & c.Type) != 0)
            {
                putToPool = false;
            }
            else if ((Character.PLAYER & c.Type) != 0)
            {
                putToPool = m_PlayersPool.PutObject((Player)c);
            }
            else if ((Character.MONSTER & c.Type) != 0)
            {
                putToPool = m_MonstersPool.PutObject((Monster)c);
            }
            else if ((Character.NPC & c.Type) != 0)
            {
                c.Pos = new Vector3(INVALIDPOSX, 0, INVALIDPOSZ);
                putToPool = m_NpcsPool.PutObject((Npc)c);
            }
            else if ((Character.PET & c.Type) != 0)
            {
                putToPool = m_PetsPool.PutObject((Pet)c);
            }
            else if ((Character.CORPSEDEMON & c.Type) != 0)
            {
                putToPool = m_CorpseDemonPool.PutObject((CorpseDemon)c);
            }
            else
            {
                putToPool = false;
            }

            if (putToPool)// this character obj can be reused, so put it to objectpool was reset
            {
                c.Reset();
            }
            else
            {
                c.Release();
            }
        }

        /// <summary>
        /// Ignores unknown ids. A monster first frees its slot in the role's m_MonsterPosSet, then
        /// the object is pooled or released, and only then is the id removed. This method must not
        /// run while m_Characters is being enumerated, except just before breaking out of that
        /// loop.
        /// </summary>
        public void RemoveChareacter(uint id)
        {
            Character character = FindCharacter(id);
            if (character == null)
                return;

            if (character.IsMonster())
            {
                var monster = character as Monster;
                PlayerRole.Instance.m_MonsterPosSet.ClearUsePlace(monster);
            }



            if (character != null)
            {
                ReleaseToObjectPool(character);
            }

            m_Characters.Remove(id);
        }

        /// <summary>
        /// Pools or releases every entry, including the role, which is released rather than pooled.
        /// The dictionary is cleared in one step after enumeration, because removing entry by entry
        /// inside the loop would throw.
        /// </summary>
        public void RemoveAll()
        {
            foreach (var v in m_Characters)
            {
                ReleaseToObjectPool(v.Value);
            }

            m_Characters.Clear();

        }

        /// <summary>
        /// Releases the local character if one exists. An unknown id does nothing.
        /// </summary>
        public void RemoveLocalCharacter(uint id)
        {
            Character character = FindLocalCharacter(id);
            if (character != null)
            {
                character.Release();
            }
            m_LocalCharacters.Remove(id);
        }

        public void RemoveAllLocal()
        {
            foreach (var v in m_LocalCharacters)
            {
                v.Value.Release();
            }
            m_LocalCharacters.Clear();
        }

        /// <summary>
        /// Releases every non-role entry, clears the dictionary, then re-adds PlayerRole.Instance
        /// under its current Id. An Id of 0 leaves the dictionary empty.
        /// </summary>
        public void RemoveAllExceptMe()
        {
            foreach (var v in m_Characters)
            {
                var character = v.Value;
                if (character != null)
                {
                    if (!character.IsRole())
                    {
                        ReleaseToObjectPool(character);
                    }
                }
            }

            m_Characters.Clear();
            if (PlayerRole.Instance.Id != 0)
            {
                m_Characters.Add(PlayerRole.Instance.Id, PlayerRole.Instance);
            }
        }

        /// <summary>
        /// Uses a single hash lookup and returns null for an unknown id.
        /// </summary>
        public Character FindCharacter(uint id)
        {
            Character character = null;
            if (m_Characters.TryGetValue(id, out character))
            {
                return character;
            }

            return null;
        }

        public Character FindLocalCharacter(uint id)
        {
            Character character = null;
            if (m_LocalCharacters.TryGetValue(id, out character))
            {
                return character;
            }
            return null;
        }

        /// <summary>
        /// Matches only a character's root Object, by reference. A child GameObject of a model does
        /// not match here; FindCharacterTopParentByGameObject handles that case.
        /// </summary>
        public Character FindCharacterByGameObject(GameObject gameObject)
        {
            foreach (var v in m_Characters)
            {
                if (gameObject == v.Value.Object)
                {
                    return v.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Transform.IsChildOf is also true for the transform itself, so both a root Object and any
        /// descendant resolve. The first match in enumeration order wins.
        /// </summary>
        public Character FindCharacterTopParentByGameObject(GameObject gameObject)
        {
            if (gameObject == null) return null;
            foreach (var v in m_Characters)
            {
                if (v.Value.Object == null)
                    continue;
                if (gameObject.transform.IsChildOf(v.Value.Object.transform))
                {

                    return v.Value;

                }
            }
            return null;
        }

        /// <summary>
        /// A csvId of 0 means none. Returns the first NPC with that CsvId in enumeration order.
        /// </summary>
        public Npc FindNpcByCsvId(int csvId)
        {
            if (csvId == 0) return null;
            Character character = null;
            foreach (var v in m_Characters)
            {
                character = v.Value;
                if (character.CsvId == csvId && character.IsNpc())
                {
                    return character as Npc;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the nearest living monster with this CsvId, measured on the x-z plane from the
        /// role and only if strictly closer than 100. For example, matches at distances 30 and 12
        /// return the one at 12, and a single match at 150 returns null.
        /// </summary>
        public Monster FindMonsterByCsvId(int csvId)
        {
            if (csvId == 0) return null;

            float dist = 100f;
            Character character = null;
            foreach (var v in m_Characters)
            {
                if (v.Value != null)
                {
                    if (v.Value.CsvId == csvId && v.Value.IsMonster() && !v.Value.IsDead())
                    {
                        float ditemp = Vector2.Distance(new Vector2(PlayerRole.Instance.Pos.x, PlayerRole.Instance.Pos.z), new Vector2(v.Value.Pos.x, v.Value.Pos.z));
                        if (ditemp < dist)
                        {
                            dist = ditemp;
                            character = v.Value;
                        }
                    }
                }
            }
            return character as Monster;
        }

        /// <summary>
        /// Collects every living monster with this CsvId, with no distance limit, appended to
        /// monsters.
        /// </summary>
        public void FindMonsterByCsvId(int csvId, ref List<Monster> monsters)
        {
            if (csvId == 0) return;

            foreach (var v in m_Characters)
            {
                if (v.Value != null)
                {
                    if (v.Value.CsvId == csvId && v.Value.IsMonster() && !v.Value.IsDead())
                    {
                        monsters.Add(v.Value as Monster);
                    }
                }
            }
        }

        /// <summary>
        /// Draws random ids until one is unused in m_Characters. The int overload of Random
        /// excludes its upper bound, so results fall between 0 and 268435454 inclusive, and 0 is
        /// possible. Local characters are not checked.
        /// </summary>
        public uint GetOneValidCharacterID()
        {
            uint id = (uint)UnityEngine.Random.RandomRange(0, 268435455);
            while (m_Characters.ContainsKey(id))
            {
                id = (uint)UnityEngine.Random.RandomRange(0, 268435455);
            };
            return id;
        }

        /// <summary>
        /// Counts monsters that are alive, not NeedHide, and not parked at the off-map x or z.
        /// </summary>
        public int GetActiveMonsterCount()
        {
            int n = 0;
            foreach (var it in m_Characters)
            {
                if (it.Value != null && it.Value.IsMonster() && !it.Value.IsDead() && !(it.Value as Monster).NeedHide)
                {
                    if (it.Value.Pos.x != CharacterManager.INVALIDPOSX && it.Value.Pos.z != CharacterManager.INVALIDPOSZ)
                        n++;
                }
            }

            return n;
        }
        
        /// <summary>
        /// Applies the same filter as GetActiveMonsterCount, restricted to one CsvId.
        /// </summary>
        public int GetActiveMonsterCountByCsvId(int csvid)
        {
            int n = 0;
            foreach (var it in m_Characters)
            {
                if (it.Value != null && it.Value.IsMonster() && !it.Value.IsDead() &&
                    it.Value.Pos.x != CharacterManager.INVALIDPOSX && it.Value.Pos.z != CharacterManager.INVALIDPOSZ)
                {
                    var cm = it.Value as Monster;
                    if (cm != null)
                    {
                        if (!cm.NeedHide && cm.CsvId == csvid)
                        {
                            n++;
                        }
                    }
                }
            }

            return n;
        }


        /// <summary>
        /// Collects every corpse demon regardless of owner or death state.
        /// </summary>
        public void GetAllCorpseDemon(ref List<CorpseDemon> ImpDemons)
        {
            foreach (var it in m_Characters)
            {
                if (it.Value != null && it.Value.IsCorpseDemon())
                {
                    ImpDemons.Add(it.Value as CorpseDemon);
                }
            }
        }

        /// <summary>
        /// Collects only living monsters.
        /// </summary>
        public void GetAllMonster(ref List<Monster> monsters)
        {
            foreach (var it in m_Characters)
            {
                if (it.Value != null && it.Value.IsMonster() && !it.Value.IsDead())
                {
                    monsters.Add(it.Value as Monster);
                }
            }
        }

        /// <summary>
        /// Registers PlayerRole.Instance under id through the ROLE branch. If the id is already
        /// taken, the existing character stays in place, but ShowDevilEffect is still turned on for
        /// the role.
        /// </summary>
        public void CreateMe(uint id)
        {
            AddCharacter(id, Character.ROLE);
            PlayerRole.Instance.ShowDevilEffect = true;
        }

        /// <summary>
        /// Player monsters are not pooled, so each call for a new id constructs one.
        /// </summary>
        public Character CreatePlayerMonster(uint id)
        {
            return AddCharacter(id, Character.PLAYERMONSTER);
        }

        /// <summary>
        /// For each id that maps to a Player, the player is first removed from Ectype's list and
        /// its first pet and first corpse demon leave sight; then the id itself is removed. Ids of
        /// any other type are simply removed.
        /// </summary>
        public void OnMsgLeaveSight(PtcG2CNtf_LeaveSight msg)
        {
            foreach (uint id in msg.m_oVecID)
            {
                Player player = FindCharacter(id) as Player;

                if (player != null)
                {
                    Ectype.Instance.DeletePlayer(player);
                    PlayerPetLeaveSight(player.Id);
                    PlayerCorpseDemonLeaveSight(player.Id);
                }

                RemoveChareacter(id);
            }
        }

        /// <summary>
        /// Removes only the first pet owned by playerId.
        /// </summary>
        public void PlayerPetLeaveSight(uint playerId)
        {
            foreach (var v in m_Characters)
            {
                if (v.Value != null && v.Value.IsPet())
                {
                    Pet pet = v.Value as Pet;
                    if (pet != null && pet.MasterId == playerId)
                    {
                        // Breaking right after the removal means the enumerator never advances
                        // past the changed dictionary.
                        Instance.RemoveChareacter(pet.Id);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the first corpse demon owned by playerId, with the same remove-then-break
        /// pattern.
        /// </summary>
        public void PlayerCorpseDemonLeaveSight(uint playerId)
        {
            foreach (var v in m_Characters)
            {
                if (v.Value != null && v.Value.IsCorpseDemon())
                {
                    CorpseDemon corpseDemon = v.Value as CorpseDemon;
                    if (corpseDemon != null && corpseDemon.MasterId == playerId)
                    {
                        Instance.RemoveChareacter(corpseDemon.Id);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first pet owned by playerId, or null.
        /// </summary>
        public Pet GetPlayerPet(uint playerId)
        {
            foreach (var v in m_Characters)
            {
                if (v.Value != null && v.Value.IsPet())
                {
                    Pet pet = v.Value as Pet;
                    if (pet != null && pet.MasterId == playerId)
                    {
                        return pet;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only sets HP to 0 and pushes a DeadEvent. Unlike OnMsgServerCharacterDead, it adds no
        /// magic and does not touch the delayed-boss queue.
        /// </summary>
        public void OnMsgServerOnlineArenaCharacterDead(PtcXG2CNtf_ArenaFighterDead msg)
        {
            Character character = FindCharacter(msg.m_dwRoleID);
            if (character != null)
            {
                character.Hp = 0;
                DeadEvent e = new DeadEvent();
                character.PushEvent(e);
            }
        }

        /// <summary>
        /// The role's own death is ignored during a world boss fight. Any monster death adds that
        /// monster's AddMagicByKilled to the role's MagicValue, unless the role is in devil form.
        /// The id is always removed from the delayed-boss queue, so a boss that dies before its
        /// delayed spawn never appears.
        /// </summary>
        public void OnMsgServerCharacterDead(PtcG2CRes_Dead msg)
        {
            Character character = FindCharacter(msg.m_dwID);
            if (character != null)
            {
                if (WorldBossManager.Instance.m_bInWorldBoss && character.IsRole())
                {
                    return;
                }

                character.Hp = 0;

                if (character.IsMonster())
                {
                    if (!PlayerRole.Instance.m_BeDevil)
                    {
                        if (PlayerRole.Instance.CorpseDemonEffect.EffectType == 2)
                        {
                            // When the role's corpse demon effect type is 2, the gain is raised by
                            // EffectParameter percent. For example, AddMagicByKilled 20 with a
                            // parameter of 15 adds 20 * 1.15 = 23.
                            PlayerRole.Instance.MagicValue += (character as Monster).Data.AddMagicByKilled * (1.0f + PlayerRole.Instance.CorpseDemonEffect.EffectParameter * 0.01f);
                        }
                        else
                            PlayerRole.Instance.MagicValue += (character as Monster).Data.AddMagicByKilled;
                    }
                }

                DeadEvent e = new DeadEvent();
                character.PushEvent(e);
            }

            RemoveDelayMonster(msg.m_dwID);
        }

        /// <summary>
        /// For the role, this hides the resurrection dialog and sets MagicValue to 1000 when the
        /// server reports full magic and devil form is unlocked. It also clears the dead-dialog
        /// flag outside world and guild boss fights, notifies EndlessTower, and notifies the world
        /// boss manager for a bought relive.
        /// </summary>
        public void OnMsgServerCharacterRelive(PtcG2CRes_Relive msg)
        {
            Character character = FindCharacter(msg.m_dwID);
            if (character != null && character.IsRole())
            {
                if (DlgBase<DlgEctypeResurgence, DlgEctypeResurgenceBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgEctypeResurgence, DlgEctypeResurgenceBehaviour>.singleton.SetVisible(false);
                }

                if (msg.m_bIsMagicFull && PlayerRole.Instance.DevilUnLock)
                {
                    PlayerRole.Instance.MagicValue = 1000;
                }

                if (!WorldBossManager.Instance.m_bInWorldBoss && !GuildBossManager.Instance.m_bInGuildBoss)
                {
                    Ectype.Instance.m_bShowingDeadDlg = false;
                }

                //通知不灭之塔怪物复活停止
                Logic.EndlessTower.Instance.OnCharacterRelive();

                if (msg.m_bBuyInWorldBoss)
                    WorldBossManager.Instance.NotifyRoleRelive();
            }

            if (character != null)
            {
                // A character whose GameObject is gone is flagged to load its model again before
                // the ReliveEvent is pushed.
                if (null == character.Object)
                    character.NeedLoadModel = true;

                character.Hp = msg.m_dwHP;

                ReliveEvent tempEvent = new ReliveEvent();
                character.PushEvent(tempEvent);

                DlgHeadInfo.singleton.Refresh(character);

                // Effect 12008 is played on players and player monsters only, with the character
                // as both source and target.
                if (character.IsPlayer() || character.IsPlayerMonster())
                {
                    EffectManager.Instance.PlayEffect(12008, character.Id, character.Id);
                }
            }
        }

        /// <summary>
        /// 单场景处理
        /// </summary>
        public void OnMsgServerNotifyHpChange(PtcG2CRes_PlayerSync msg)
        {
            // A null message is ignored, and ids not in m_Characters are skipped.
            if (msg == null)
                return;

            Character c;
            foreach (FighterSyncInfo f in msg.m_oVecPlayerSync)
            {
                c = FindCharacter(f.m_dwID);
                if (c != null)
                {
                    c.Hp = f.m_dwHP;

                    DlgHeadInfo.singleton.Refresh(c);
                }
            }
        }

        /// <summary>
        /// Main city only. Snapshot players already present are dropped from the incoming list
        /// together with their incoming pets. Enough existing other players are then evicted, with
        /// their pets and corpse demons, to bring the total toward 5, and the newcomers enter
        /// sight.
        /// </summary>
        public void OnMsgServerNotifyRefreshNewPlayer(PtcG2CNtf_RefreshView msg)
        {
            if (!UIManager.singleton.IsInMainCity())
                return;

            if (msg == null)
                return;

            // Builds new lists from the message vectors, so the removals below leave the message
            // itself unchanged.
            List<SnapShotPlayerData> playerList = new List<SnapShotPlayerData>(msg.m_oVecPlayerInfo.ToArray());
            List<SnapShotPetData> petList = new List<SnapShotPetData>(msg.m_oVecPetInfo.ToArray());
            List<Character> pList = new List<Character>(); GetAllPlayerExceptMe(ref pList);
            List<Character> petList2 = new List<Character>(); GetAllPetExceptMe(ref petList2);
            List<CorpseDemon> corpseDemonList2 = new List<CorpseDemon>(); GetAllCorpseDemon(ref corpseDemonList2);

            for (int i = 0; i < playerList.Count; i++)
            {
                Character c = FindCharacter(playerList[i].m_dwID);
                if (c != null)
                {
                    for (int j = 0; j < petList.Count; j++)
                    {
                        if (petList[j].m_dwRoleID == c.Id)
                        {
                            petList.RemoveAt(j);
                            j--;
                        }
                    }

                    playerList.RemoveAt(i);
                    // Steps back after RemoveAt so the entry shifted into slot i is also checked.
                    i--;
                }
            }

            if (playerList.Count > 0)
            {
                // Sets how many existing players to evict. For example, 4 present and 3 new gives
                // min(4, 2) = 2, leaving 5. With 4 present and 7 new, all 4 are evicted and all 7
                // still enter. A negative result evicts nothing.
                int removeCount = Math.Min(pList.Count, pList.Count + playerList.Count - 5);
                for (int i = 0; i < removeCount; i++)
                {
                    // Always evicts the current head of pList, which follows dictionary
                    // enumeration order, and then drops it from pList.
                    uint id = pList[0].Id;

                    // Uses the pet and corpse-demon lists gathered before eviction, so entries
                    // already removed remain in them but never match a later master.
                    foreach (Character pet in petList2)
                    {
                        if ((pet as Pet).MasterId == id)
                        {
                            RemoveChareacter((pet as Pet).Id);
                        }
                    }

                    foreach (CorpseDemon corpseDemon in corpseDemonList2)
                    {
                        if (corpseDemon.MasterId == id)
                        {
                            RemoveChareacter(corpseDemon.Id);
                        }
                    }

                    RemoveChareacter(id);

                    pList.RemoveAt(0);
                }

                OnPlayerEnterSight(playerList);
            }

            if (petList.Count > 0)
            {
                OnPetEnterSight(petList);
            }
        }

        /// <summary>
        /// Forwards each snapshot to the single-player overload, in list order.
        /// </summary>
        public void OnPlayerEnterSight(List<SnapShotPlayerData> data)
        {
            for (int i = 0; i < data.Count; i++)
            {
                OnPlayerEnterSight(data[i]);
            }
        }

        /// <summary>
        /// Ignored entirely inside Echochrome or Plunder.
        /// </summary>
        public void OnPlayerEnterSight(SnapShotPlayerData d)
        {
            if (Echochrome.Instance.m_bInEchochrome)
                return;

            if (Plunder.Instance.m_bInPlunder)
                return;

            uint id = d.m_dwID;

            Character character = null;
            // The other team member always goes through AddCharacter and takes the snapshot
            // position, even in the main city.
            if (Team.Instnace.GetMemberExceptMe() != null && Team.Instnace.GetMemberExceptMe().PlayerID == d.m_dwID)
            {
                character = CharacterManager.Instance.AddCharacter(id, Character.PLAYER);
                if (character != null && character.IsPlayer())
                {
                    character.VerifyPos(d.m_fPosX, d.m_fPosY);
                    character.ShowDevilEffect = true;
                }
            }
            else if (UIManager.singleton.UIGroupState == UIManager.UIGroupStateChange.EctypeToMain ||
                UIManager.singleton.CurrentUIState == UIManager.UIState.Main)
            {
                // In the main city, or while switching from ectype to main, players come from
                // CreatePlayerInMainCity. They wander randomly, hide the devil effect, and keep a
                // preset position when one was assigned.
                character = CharacterManager.Instance.CreatePlayerInMainCity(id);
                if (character.m_bUsePosInPoolSet == false)
                {
                    character.VerifyPos(d.m_fPosX, d.m_fPosY);
                }
                character.ShowDevilEffect = false;
                character.RandomMove = true;
            }
            else
            {
                character = CharacterManager.Instance.AddCharacter(id, Character.PLAYER);
                if (character != null && character.IsPlayer())
                {
                    character.VerifyPos(d.m_fPosX, d.m_fPosY);
                    character.ShowDevilEffect = true;
                }
            }

            if (character != null && character.IsPlayer())
            {
                // Every path then resets the player's managers and fills name, HP, profession, VIP
                // level, title and resist values from the snapshot, with Level fixed at 1.
                character.ResetManager();
                string name = "";
                Define.GetStringFromOctets(d.m_strName, ref name);
                character.Name = name;
                character.Hp = d.m_dwHP;
                character.HpMax = d.m_dwHPMax;
                character.Level = 1;

                Player player = character as Player;
                if (player != null)
                {
                    // 战场 怪物逃跑者需要
                    Ectype.Instance.AddPlayer(player);

                    //set profsssion
                    player.Profession = d.m_btProf;
                    player.VipLv = d.m_btVIPLevel;

                    DataTitle dt = DataTitleManager.Instance.GetDataByID(d.m_btCurTitle);
                    if (dt != null)
                    {
                        player.RealTitleIcon = dt.TitlePic;
                        player.RealTitleName = dt.TitleName;
                    }

                    player.ResistTime = Data.Local.singleton.ResistTime;
                    player.ResistHurtRate = 1.0f;
                    player.ResistBackFlyRate = 1.0f;

                    player.RefreshProperty();

                    // Random.Range(0, 10) yields 0 to 9, so values 0 to 4, half of them, face
                    // right.
                    player.m_bfaceRight = (UnityEngine.Random.Range(0, 10) < 5 ? true : false);

                    DataDress dataDress = DataDressManager.Instance.GetDataByDressID(d.m_wDressID);
                    player.DressCSVID = d.m_wDressID;

                    // Devil form takes precedence over dress: a devil snapshot uses avatar 10002.
                    // Otherwise, a non-zero dress found in the table uses its model. Otherwise,
                    // devil and dress are both turned off and armour avatar 10001 is used.
                    if (d.m_bIsDevil)
                    {
                        player.ChangeDevilAvatar(10002);
                        player.RefreshDevil(true);
                    }
                    else if (d.m_wDressID != 0 && dataDress != null)
                    {
                        player.ChangeDressAvatar(dataDress.ModelID);
                        player.RefreshDress(true);
                    }
                    else
                    {
                        player.RefreshDevil(false);
                        player.RefreshDress(false);
                        player.ChangeArmourAvatar(10001);
                    }

                    // player dead when init
                    if (character.Hp == 0)
                    {
                        DeadEvent e = new DeadEvent();
                        e.Already = true;
                        player.PushEvent(e);
                    }

                    // The boost effect is set only when the minimum boost level has a table row;
                    // otherwise the previous value stays.
                    DataBoost dbLv = DataBoostManager.Instance.GetDataByBoostLv(d.m_btMinBoostLevel);
                    if (dbLv != null)
                        player.AllBoostEffectID = dbLv.BoostEffect;
                }
            }

            // A pet needs both its id and csv id to be non-zero. OnPetEnterSight also requires the
            // master's model to be initialised.
            if (d.m_dwPetID != 0 && d.m_dwPetCsvID != 0)
            {
                OnPetEnterSight(d.m_dwID, d.m_dwPetID, d.m_dwPetCsvID, d.m_btPetQuality);
            }

            if (d.m_dwImpID != 0 && d.m_btImpCsvID != 0)
            {
                OnCorpseDemonEnterSight(d.m_dwID, d.m_dwImpID, d.m_btImpCsvID);
            }

            // Builds a fresh CorpseDemonEffect for this player from the corpse demon's csv id and
            // level. It stays at its defaults when either table lookup fails.
            if (d.m_btImpCsvID != 0 && d.m_btImpLevel != 0 && character != null && character.IsPlayer())
            {
                Player player = character as Player;
                player.CorpseDemonEffect = new CorpseDemonEffectInfo();

                int CSVid = RoleCorpseDemon.Instance.GetCorpseDemonCsvId(d.m_btImpCsvID, d.m_btImpLevel);
                var dataImp = DataImpManager.Instance.GetDataByUID(CSVid);
                if (dataImp != null)
                {
                    var dataImpEffect = DataImpeffectManager.Instance.GetDataByImpEffectID(dataImp.ImpEffectID);
                    if (dataImpEffect != null)
                    {
                        player.CorpseDemonEffect.EffectType = dataImpEffect.EffectType;
                        player.CorpseDemonEffect.EffectParameter = dataImpEffect.ParameterX;
                    }
                }
            }
        }

        /// <summary>
        /// Applies level attributes at once to monsters already present. Snapshots for ids not yet
        /// present as monsters are parked in m_LevelMonsterDataList, and only DelayLoadWarningBoss
        /// reads them back.
        /// </summary>
        public void OnLevelMonsterChangeAttr(List<SnapShotLevelMonsterData> data)
        {
            foreach (var it in data)
            {
                uint id = it.m_dwID;
                Character character = Instance.GetCharacter(id);
                if (character != null && character.IsMonster())
                {
                    Monster monster = character as Monster;
                    SetLevelMonsterAttr(monster, it);
                }
                else
                {
                    m_LevelMonsterDataList.Add(it);
                }
            }
        }

        /// <summary>
        /// Marks the monster as a level monster and overwrites its combat stats and MaxHP from the
        /// snapshot; current Hp is left as it is. A null argument makes this do nothing.
        /// </summary>
        public void SetLevelMonsterAttr(Monster monster, SnapShotLevelMonsterData data)
        {
            if (monster != null && data != null)
            {
                monster.IsLevelMonster = true;
                monster.Attack = data.m_nAttack;
                monster.Defense = data.m_nDef;
                monster.Destroy = data.m_nBreak;
                monster.Hit = data.m_nHitOdds;
                monster.Dodge = data.m_nDodge;
                monster.CriticalOdds = data.m_nCrit;
                monster.CriticalOddsSub = data.m_nCritSub;
                monster.MaxHP = data.m_nHPMax;
            }
        }

        /// <summary>
        /// Boss-type monsters set HasBoss on both boss managers. Bosses with ShowWarnning are
        /// queued instead of spawned, due ShowDelay scaled by 0.001 seconds later; for example,
        /// 2500 puts the spawn 2.5 s from now. The joystick dialog shows the warning. All other
        /// monsters spawn immediately.
        /// </summary>
        public void OnMonsterEnterSight(List<SnapShotMonsterData> data)
        {
            foreach (SnapShotMonsterData it in data)
            {
                DataMonster dataMonster = DataMonsterManager.Instance.GetDataByMonsterID((int)it.m_dwCsvID);
                if (dataMonster != null && dataMonster.MonsterType == "boss")
                {
                    WorldBossManager.Instance.HasBoss = true;
                    GuildBossManager.Instance.HasBoss = true;

                    if (dataMonster.ShowWarnning)
                    {
                        m_DelayMonsterDataList.Add(it);
                        m_DelayMonsterTimeList.Add(Time.time + dataMonster.ShowDelay * 0.001f);

                        DlgJoyStick2.singleton.NotifyBossWarning();
                        continue;
                    }
                }
                OnMonsterEnterSight(it);
            }
        }

        /// <summary>
        /// Creates or reuses the monster through AddCharacter and reinitialises it from the
        /// snapshot. Returns null when the id already belongs to a non-monster.
        /// </summary>
        public Monster OnMonsterEnterSight(SnapShotMonsterData d)
        {
            uint id = d.m_dwID;
            Character character = CharacterManager.Instance.AddCharacter(id, Character.MONSTER);
            if (character != null && character.IsMonster())
            {
                character.ResetManager();
                character.VerifyPos(d.m_fPosX, d.m_fPosY);
                character.Hp = d.m_dwHP;
                character.HpMax = d.m_dwHPMax;
                character.Level = d.m_wLevel;
                character.m_bfaceRight = false;

                character.m_AttackRandomSeed = d.m_dwRandomSeed;
                // The three attack random streams are seeded from the snapshot seed at offsets 0,
                // 100 and 200, with their counters zeroed. For example, seed 5000 gives 5000, 5100
                // and 5200.
                character.m_AttackRandomNormal.SetRandomSeed32(d.m_dwRandomSeed);
                character.m_AttackRandomKeepCall.SetRandomSeed32(d.m_dwRandomSeed + 100);
                character.m_AttackRandomFly.SetRandomSeed32(d.m_dwRandomSeed + 200);
                character.m_AttackCountNormal = 0;
                character.m_AttackCountKeepCall = 0;
                character.m_AttackCountFly = 0;

                // A monster that arrives already dead skips loading its model and gets a DeadEvent
                // flagged Already.
                if (character.Hp == 0)// monster dead when init
                {
                    character.NeedLoadModel = false;
                    DeadEvent e = new DeadEvent();
                    e.Already = true;
                    character.PushEvent(e);
                    m_Log.InfoFormat("OnMonsterEnterSight Don't Need Update Model", id);
                }
                else
                {
                    character.NeedLoadModel = true;
                }

                Monster monster = character as Monster;
                if (monster != null)
                {
                    monster.NeedHide = false;
                    monster.CsvId = (int)d.m_dwCsvID;
                    monster.RefreshProperty();

                    // The literal text "null" in BornAnim is treated the same as an empty value,
                    // meaning no born action.
                    if (!string.IsNullOrEmpty(monster.Data.BornAnim) && monster.Data.BornAnim != "null")
                    {
                        monster.NeedPlayBornAction = true;
                    }
                }
            }
            return character as Monster;
        }

        public void OnNpcEnterSight(List<SnapShotNpcData> data)
        {
            m_Log.DebugFormat("[LossNpc]NpcEnterSignt count:{0}", data.Count);
            foreach (SnapShotNpcData npcData in data)
            {
                OnNpcEnterSight(npcData);
            }
        }

        /// <summary>
        /// Creates or reuses the NPC, places it, and sets its CsvId from m_dwSlkID before
        /// RefreshProperty.
        /// </summary>
        public void OnNpcEnterSight(SnapShotNpcData d)
        {
            uint id = d.m_dwID;
            Character character = AddCharacter(id, Character.NPC);

            if (character != null && character.IsNpc())
            {
                character.ResetManager();
                character.VerifyPos(d.m_fPosX, d.m_fPosY);

                Npc npc = character as Npc;
                if (npc != null)
                {
                    npc.CsvId = (int)d.m_dwSlkID;
                    // An out-of-range direction index leaves the rotation unchanged.
                    if (d.m_btDir >= 0 && d.m_btDir < Define.NpcDirList.Length)
                        npc.Rotation = Define.NpcDirList[d.m_btDir];

                    npc.RefreshProperty();

                    // play born action
                    DataNpc dataNpc = DataNpcManager.Instance.GetDataByNpcId(npc.CsvId);
                    // NPCs whose table row sets NeedBron play the "born" animation once, at the
                    // highest priority.
                    if (dataNpc != null && dataNpc.NeedBron)
                    {
                        npc.AnimationMgr.PlayAnimation("born", AnimationManager.AnimationPriority.Highest, WrapMode.Once, false, 1f);
                    };
                }
            }
        }

        public void OnPetEnterSight(List<SnapShotPetData> data)
        {
        }

        /// <summary>
        /// Only pets whose master is present and has an initialised model appear. A player left
        /// without a model by the visibility cap therefore shows no pet.
        /// </summary>
        public void OnPetEnterSight(uint roleID, uint petID, uint petCsvID, int quality)
        {
            Character masterC = GetCharacter(roleID);
            if (masterC == null)
            {
                return;
            }

            // 决定哪些画面显示宠物
            if (masterC.m_ModelInited == false)
            {
                return;
            }

            Character petC = AddCharacter(petID, Character.PET);
            if (petC != null && petC.IsPet())
            {
                petC.ResetManager();
                Pet petNew = petC as Pet;
                petNew.MasterId = roleID;
                petNew.CsvId = (int)petCsvID;
                petNew.m_iQuality = quality;
                petNew.CanSetPos = true;
                petNew.RefreshProperty();
            }
        }

        /// <summary>
        /// Uses the role's leader pet. Nothing happens when RolePetNew has none.
        /// </summary>
        public void OnMyPetEnterSight()
        {
            NewClientPetInfo petInfo = RolePetNew.Instance.GetLeaderPetInfo();
            if (petInfo != null)
            {
                uint petId = petInfo.m_dwID;
                Character petC = AddCharacter(petId, Character.PET);
                if (petC != null && petC.IsPet())
                {
                    petC.ResetManager();
                    Pet pet = petC as Pet;
                    pet.m_PetInfo = petInfo;
                    pet.MasterId = PlayerRole.Instance.Id;
                    pet.CsvId = (int)petInfo.m_dwPetID;
                    pet.CanSetPos = true;
                    pet.RefreshProperty();
                }
            }
        }

        /// <summary>
        /// Performs the same setup as the parameterless overload for a given pet info, with the
        /// caller choosing CanSetPos. Returns null when the id already belongs to a non-pet.
        /// </summary>
        public Pet OnMyPetEnterSight(NewClientPetInfo petInfo, bool bSetPos)
        {
            uint petId = petInfo.m_dwID;
            Character petC = AddCharacter(petId, Character.PET);
            if (petC != null && petC.IsPet())
            {
                petC.ResetManager();
                Pet pet = petC as Pet;
                pet.m_PetInfo = petInfo;
                pet.MasterId = PlayerRole.Instance.Id;
                pet.CsvId = (int)petInfo.m_dwPetID;
                pet.CanSetPos = bSetPos;
                pet.RefreshProperty();
                return pet;
            }

            return null;
        }

        /// <summary>
        /// Applies the same master checks as OnPetEnterSight. The csv id is mapped through
        /// GetCorpseDemonCsvId at level 1.
        /// </summary>
        public void OnCorpseDemonEnterSight(uint roleID, uint CorpseDemonID, uint CorpseDemonCsvID)
        {
            Character masterC = GetCharacter(roleID);
            if (masterC == null)
            {
                return;
            }

            // 决定哪些画面显示小鬼
            if (masterC.m_ModelInited == false)
            {
                return;
            }

            Character ImpC = AddCharacter(CorpseDemonID, Character.CORPSEDEMON);
            if (ImpC != null && ImpC.IsCorpseDemon())
            {
                ImpC.ResetManager();
                CorpseDemon ImpNew = ImpC as CorpseDemon;
                ImpNew.MasterId = roleID;
                ImpNew.CsvId = RoleCorpseDemon.Instance.GetCorpseDemonCsvId((int)CorpseDemonCsvID, 1);
                ImpNew.RefreshProperty();
            }
        }

        /// <summary>
        /// Uses the role's fighting corpse demon, mapped by its id and level. Unlike other players'
        /// demons, its model is loaded here.
        /// </summary>
        public void OnMyCorpseDemonEnterSight()
        {
            if (RoleCorpseDemon.Instance.m_FightCorpseDemonInfo != null)
            {
                uint id = RoleCorpseDemon.Instance.m_FightCorpseDemonInfo.m_dwCharacterID;
                Character ImpC = AddCharacter(id, Character.CORPSEDEMON);
                if (ImpC != null && ImpC.IsCorpseDemon())
                {
                    ImpC.ResetManager();
                    CorpseDemon Imp = ImpC as CorpseDemon;
                    Imp.MasterId = PlayerRole.Instance.Id;
                    Imp.CsvId = RoleCorpseDemon.Instance.GetCorpseDemonCsvId((int)RoleCorpseDemon.Instance.m_FightCorpseDemonInfo.m_dwID, RoleCorpseDemon.Instance.m_FightCorpseDemonInfo.m_dwLevel);
                    Imp.RefreshProperty();

                    if (Imp.MasterId == PlayerRole.Instance.Id)
                        ImpC.InitModel();
                }
            }
        }

        /// <summary>
        /// Applies only inside an ectype, and always targets OnlineArena's PK player instead of
        /// looking up an id from the message.
        /// </summary>
        public void OnPlayerDevilChangeInOnlineArena(PtcXG2CRes_DevilChange msg)
        {
            if (!UIManager.singleton.IsInEctype())
            {
                return;
            }

            if (msg == null)
            {
                return;
            }

            Player p = OnlineArena.Instance.GetPKPlayer();
            if (p != null)
            {
                if (msg.m_bIsDevil == true)
                {
                    p.RefreshDevil(true);
                    // Entering devil form refreshes the devil state, switches to avatar 10002,
                    // changes move speed and sets m_BeDevil.
                    p.ChangeDevilAvatar(10002);
                    p.ChangeDevilMoveSpeed();
                    p.m_BeDevil = true;
                }
                else
                {
                    p.RefreshDevil(false);
                    // Leaving devil form restores the dress avatar when DressID is non-zero,
                    // otherwise armour avatar 10001, and then restores normal speed.
                    if (p.DressID != 0)
                    {
                        p.ChangeDressAvatar(p.DressID);
                        p.RefreshDress(true);
                    }
                    else
                    {
                        p.RefreshDress(false);
                        p.ChangeArmourAvatar(10001);
                    }
                    p.RestoreNormalMoveSpeed();
                    p.m_BeDevil = false;
                }
            }
        }

        /// <summary>
        /// Ignored outside an ectype, for the role's own id, and during world or guild boss fights.
        /// In the guild battle arena, the change goes to that arena's PK player. Elsewhere, the id
        /// is looked up, and ids that are not Players are ignored.
        /// </summary>
        public void OnPlayerDevilChange(PtcG2CRes_DevilChange msg)
        {
            if (!UIManager.singleton.IsInEctype())
            {
                return;
            }

            if (msg == null)
            {
                return;
            }

            if (msg.m_dwplayerID == PlayerRole.Instance.Id)
            {
                return;
            }

            if (WorldBossManager.Instance.m_bInWorldBoss || GuildBossManager.Instance.m_bInGuildBoss)
            {
                return;
            }

            Player player = null;
            if (GuildBattleArena.Instance.m_bInGuildBattleArena)
            {
                player = GuildBattleArena.Instance.GetPKPlayer();
            }
            else
            {
                player = FindCharacter(msg.m_dwplayerID) as Player;
            }

            if (player != null)
            {
                if (msg.m_bIsDevil == true)
                {
                    player.RefreshDevil(true);
                    player.ChangeDevilAvatar(10002);
                    player.ChangeDevilMoveSpeed();
                    player.m_BeDevil = true;
                }
                else
                {
                    player.RefreshDevil(false);

                    if (player.DressID != 0)
                    {
                        player.ChangeDressAvatar(player.DressID);
                        player.RefreshDress(true);
                    }
                    else
                    {
                        player.RefreshDress(false);
                        player.ChangeArmourAvatar(10001);
                    }
                    player.RestoreNormalMoveSpeed();
                    player.m_BeDevil = false;
                }
            }
        }

        /// <summary>
        /// load专属怪,因为拼图地图不是瞬间载入
        /// </summary>
        public void LoadAllPersistentMonster()
        {
            // Needs a room id other than -1 inside a single-player ectype, and both a room-step
            // row and a current room, before preloading the hidden monsters.
            if (SceneManager.Instance.m_currRoomID != -1 && Ectype.Instance.m_bSingleEctype)
            {
                DataRoomstep data = DataRoomstepManager.Instance.GetDataByRoomID(SceneManager.Instance.m_currRoomID);
                var room = SingleEctype.Instance.GetCurrentRoom();
                if (data != null && room != null)
                {
                    room.PreLoadHideMonsterCharacterAndEffect();
                }
            }
        }

        /// <summary>
        /// Releases every login preview and empties the map. The scene dictionaries are not
        /// touched.
        /// </summary>
        public void ClearLoginCharacter()
        {
            foreach (var player in m_LoginCharList)
            {
                player.Value.Release();
            }
            m_LoginCharList.Clear();
        }

        /// <summary>
        /// An unknown index does nothing. A null entry is removed without a Release call.
        /// </summary>
        public void RemoveCharForLogin(int proIdx)
        {
            if (m_LoginCharList.ContainsKey(proIdx))
            {
                Player character = m_LoginCharList[proIdx];
                if (character != null)
                {
                    character.Release();
                }
                m_LoginCharList.Remove(proIdx);
            }
        }

        /// <summary>
        /// 展示本地角色
        /// </summary>
        public Player GetCharForLogin(int proIdx, Character.OnObjectLoadedEventHandler eventHandler)
        {
            // Reuses the preview at proIdx, or creates a Warrior Player for it; profession is set
            // only on creation. Either way, the preview is reset to the origin as a local player,
            // refreshed, given a model and armour avatar 10001, and has eventHandler registered
            // before one immediate Update.
            Player character = null;

            if (m_LoginCharList.ContainsKey(proIdx))
            {
                character = m_LoginCharList[proIdx];
            }
            else
            {
                character = new Player();
                character.Profession = (int)Define.EnumProfession.Warrior;
                m_LoginCharList[proIdx] = character;
            }

            if (character != null)
            {
                character.Pos = Vector3.zero;
                character.Type = Character.PLAYER;
                character.IsLocal = true;
                character.RefreshProperty();
                character.InitModel();
                character.ChangeArmourAvatar(10001);
                character.RegisterOnObjectLoadedEventHandler(eventHandler);
                character.Update();
            }

            return character;
        }

        /// <summary>
        /// Runs at most once per ShieldUpdateTime of real time. For example, with 1 s, calls 0.4 s
        /// and 0.9 s after the last pass return early, and one exactly 1.0 s after runs. It covers
        /// other players and pets not owned by the role, showing head info for living ones.
        /// UserConfig.UnvisiblePlayer decides between hiding and showing.
        /// </summary>
        void UpdateShieldCharacters()
        {
            float fTime = ShieldUpdateTime;

            if (Time.realtimeSinceStartup - m_LastShieldTime < fTime)
            {
                return;
            }

            m_LastShieldTime = Time.realtimeSinceStartup;

            List<Character> playerList = GetCharacters(ECharType.ePlayer);
            foreach (var p in playerList)
            {
                if (p != null && !p.IsRole())
                {
                    if (!p.IsDead())
                    {
                        p.ShowHeadInfo = true;
                    }

                    if (UserConfig.Instance.UnvisiblePlayer)
                    {
                        // Hiding deactivates only GameObjects that are currently active, together
                        // with their effects, so repeated passes do not toggle anything again.
                        // Shield is set either way.
                        if (p.Object != null && p.Object.activeSelf == true)
                        {
                            p.Object.SetActive(false);
                            EffectManager.Instance.ShowCharacterEffect(p.Id, false);
                        }
                        p.Shield = true;
                    }
                    else
                    {
                        if (p.Object != null)
                        {
                            if (p.Object.activeSelf == false)
                            {
                                p.Object.SetActive(true);
                                EffectManager.Instance.ShowCharacterEffect(p.Id, true);
                            }
                        }
                        else
                        {
                            // Loads a missing model only when no load is requested or running.
                            // This can give a model to players that AddCharacter left without one.
                            if (p.NeedLoadModel == false && p.Loading == false)
                            {
                                p.InitModel();
                            }
                        }
                        p.Shield = false;
                    }
                }
            }

            List<Character> petList = GetCharacters(ECharType.ePet);
            foreach (var p in petList)
            {
                if (p != null)
                {
                    // Pets owned by the role are skipped, so the role's own pet always stays
                    // visible.
                    Pet pet = (p as Pet);
                    if (pet.MasterId != PlayerRole.Instance.Id)
                    {
                        if (!p.IsDead())
                        {
                            p.ShowHeadInfo = true;
                        }

                        if (UserConfig.Instance.UnvisiblePlayer)
                        {
                            if (p.Object != null && p.Object.activeSelf == true)
                            {
                                p.Object.SetActive(false);
                                EffectManager.Instance.ShowCharacterEffect(p.Id, false);
                            }
                            // Applies the same hide rule as for players: deactivate if active,
                            // then set Shield.
                            p.Shield = true;
                        }
                        else
                        {
                            if (p.Object != null)
                            {
                                if (p.Object.activeSelf == false)
                                {
                                    p.Object.SetActive(true);
                                    EffectManager.Instance.ShowCharacterEffect(p.Id, true);
                                }
                            }
                            else
                            {
                                // Applies the same lazy model load as for players, guarded by
                                // NeedLoadModel and Loading.
                                if (p.NeedLoadModel == false && p.Loading == false)
                                {
                                    p.InitModel();
                                }
                            }
                            p.Shield = false;
                        }
                    }
                }
            }
        }
    }
}
