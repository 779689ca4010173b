/*
 * The other lineage's actor base (players, NPCs, monsters, pets, UI models), joined to the main
 * Game.Player: id, level, name, hp, profession, position, scale and the model object are the main
 * Character state; the type mask (1 local player, 2 player, 4 NPC, 8 monster, 16 pet, 32 proxy)
 * that ActorRegistry sets decides the Is* tests. The global alias below names it in every file.
 */
global using EntityBase = global::Gameplay.EntityBase;
using System;
using UnityEngine;
using log4net;

namespace Gameplay
{
	internal class EntityBase : Game.Player
	{
		// The owner view DlgMain's equipment notice asks for: the actor itself; the local hero is the local player.
		public EntityBase GetCharacterProperty() { return this; }
		public bool IsLocalHero() { return IsLocal; }

		public delegate void ModelLoadCallback(EntityBase entity);

		public static readonly ILog Log = LogManager.GetLogger(typeof(EntityBase));

		protected bool eje;
		protected bool ejd;
		protected Color eji
		{
			get { return NameColor; }
			set { NameColor = value; }
		}
		protected GameObject rootObject;
		private int typeMask;
		private byte gender;
		private uint guildId;
		private uint serverId;
		private int weaponPack;
		private int targetId;
		private bool hidden;
		private bool standalone;
		private bool hostile;
		private bool hit;
		private bool effectActive;
		private bool inCombat;
		private int portrait;
		private int gearA;
		private int gearB;
		private int gridX;
		private int gridY;
		private uint sp;
		private GameObject mountObject;
		private ModelLoadCallback modelLoadCallback;

		protected static readonly ILog res_logger = Log;
		protected Color hostileColor = Color.red;
		protected bool canSelect = true;
		protected bool canClick = true;
		protected bool canTalk = true;
		protected bool canHover = true;
		protected bool canTarget = true;
		private int templateId;
		private int modelId;
		private int avatarId;

		public EntityBase()
		{
			rootObject = new GameObject(GetType().Name);
		}

		protected override void OnObjectLoaded()
		{
			base.OnObjectLoaded();
			SetupComponents();
			if (modelLoadCallback != null)
			{
				modelLoadCallback(this);
			}
		}

		// Hooks for the kinds of actor: parts added to a loaded model, the definition applied when
		// the template is set, and the end of a highlight.
		protected virtual void SetupComponents()
		{
		}

		public virtual void ApplyDefinition()
		{
		}

		public virtual void FinishHighlight()
		{
		}

		public virtual string DisplayName()
		{
			return Name;
		}

		public uint Identifier() { return Id; }
		public int TemplateId() { return templateId; }
		public int g() { return templateId; }

		public void SetTemplateId(int id)
		{
			templateId = id;
			ApplyDefinition();
		}

		protected Color nameColor
		{
			get { return NameColor; }
			set { NameColor = value; }
		}

		protected GameObject mod
		{
			get { return Object; }
		}

		public GameObject Model() { return Object; }

		public void SetModelId(int id)
		{
			modelId = id;
			CsvId = id;
		}

		public void SetAvatarId(int id) { avatarId = id; }

		// Half a cell unless the template gives its own radius.
		public float DefaultRadius() { return 0.5f; }
		public void SetRadius(float radius) { m_fColliderRadius = radius; }

		public virtual void Begin()
		{
			Init();
		}

		// Runs a command object (Catalog/OperationMonitor.cs) against this entity.
		public void ApplyEffect(global::Catalog.EffectBase command)
		{
			command.SetEntity(this);
			command.Execute();
		}

		public void A(global::Catalog.EffectBase command) { ApplyEffect(command); }
		// Flags.Player.Refresh: the appearance changed, so the model loads again.
		public void SetNeedLoadModel(bool reload) { NeedLoadModel = reload; }
		public void PushCommand(global::Catalog.EffectBase command) { ApplyEffect(command); }

		private readonly SkillBar skillBar = new SkillBar();
		public SkillBar GetSkillBar() { return skillBar; }
		// GameContext.Reset2 (game entry) empties what E() gives as it empties the buffs; read as the skill bar.
		public SkillBar E() { return skillBar; }
		public EntityAttributes GetAttributes() { return new EntityAttributes(this); }
		public bool A(EntityBase other) { return IsFriendly(other); }
		// InputManager's name of A(other): true keeps the player from casting slot 0 on the target (as GameContext's arrival).
		public bool ApproachTarget(EntityBase other) { return A(other); }
		// Friendly to the local player.
		public bool IsFriendly() { return global::Flags.GameContext.GetInstance().IsFriendly(this); }
		// No actor kind (ActorRegistry's type bits) is a gather object in this build.
		public bool IsGather() { return false; }

		public virtual void Tick()
		{
			Update();
			if (components != null)
			{
				components.Update();
			}
		}

		private EntityAnimation animation;
		private bool autoFight;

		// The jobs' view of the unit (Platform.Job, Combat.Effects): clips, model object, head info, auto fight.
		public EntityAnimation Animation
		{
			get
			{
				if (animation == null)
				{
					animation = new EntityAnimation(this);
				}
				return animation;
			}
		}

		public EntityAnimation e() { return Animation; }
		public EntityAnimation GetActionController() { return Animation; }
		public uint GetPlayerSelf() { return Id; }
		public GameObject MapObject { get { return Object; } }
		public void SetBloodEnable(bool value) { ShowHeadInfo = value; }
		public bool IsClientHero() { return IsLocalPlayer(); }
		public bool IsAutoFight() { return autoFight; }
		public void SetAutoFight(bool value) { autoFight = value; }
		public uint GetID() { return Id; }
		public int GetModelID() { return modelId; }
		public int GetTemplateID() { return templateId; }
		public void B(uint hp) { Hp = hp; }

		private global::Platform.ComponentSet components;

		public global::Platform.ComponentSet GetComponents()
		{
			if (components == null)
			{
				components = new global::Platform.ComponentSet(this);
			}
			return components;
		}

		public virtual string GetLabel()
		{
			return Name;
		}

		private uint priority;

		public virtual uint GetPriority()
		{
			return priority;
		}

		public virtual void SetPriority(uint value)
		{
			priority = value;
		}

		protected virtual void LoadAlertSound()
		{
		}

		public virtual void Refresh()
		{
		}

		public void RefreshDisplay()
		{
			ShowHeadInfo = !hidden;
			Refresh();
		}

		public void SyncState()
		{
			SetRenderPos(Pos);
		}

		public int GetTypeMask() { return typeMask; }
		public void SetTypeMask(int mask) { typeMask = mask; }
		public bool IsLocalPlayer() { return (typeMask & 1) != 0; }
		public bool IsSelf() { return IsLocalPlayer(); }
		public new bool IsPlayer() { return (typeMask & 2) != 0; }
		public new bool IsNpc() { return (typeMask & 4) != 0; }
		public new bool IsMonster() { return (typeMask & 8) != 0; }
		public new bool IsPet() { return (typeMask & 16) != 0; }
		// Obfuscated kind tests: Y the local player itself, y another player, Z a pet.
		public bool Y() { return IsLocalPlayer(); }
		public bool y() { return IsPlayer(); }
		public bool Z() { return IsPet(); }

		public uint GetId() { return Id; }
		public uint f() { return Id; }
		public void SetId(uint id) { Id = id; }
		public uint GlobalId() { return Id; }
		public uint GetGID() { return Id; }
		public uint GetRoleID() { return Id; }
		public uint GetRoleId() { return Id; }
		public uint RoleID { get { return Id; } }

		public int GetLevel() { return Level; }
		public int GetPlayerLevel() { return Level; }
		public int H() { return Level; }
		public string GetName() { return Name; }
		public string i() { return Name; }
		public void SetName(string name) { Name = name; }
		public void SetGrade(ushort level) { Level = level; }
		public void SetOccupation(int profession) { Profession = (ushort)profession; }
		public void SetFactionId(uint id) { FactionId = (int)id; }
		public void SetInCombat(bool value) { inCombat = value; }
		public void SetPortrait(int value) { portrait = value; }
		public void SetAppearance(int a, int b) { gearA = a; gearB = b; }
		public void SetCharacterID(ushort id) { Profession = id; }
		private global::App.Tiles.EquipItemInfo[] equips;
		public void SetEquips(global::App.Tiles.EquipItemInfo[] items) { equips = items; }
		public void A(global::App.Tiles.EquipItemInfo[] items) { SetEquips(items); }
		public void SetGridPosition(int x, int y) { gridX = x; gridY = y; }
		public uint GetServerId() { return serverId; }
		public void SetServerId(uint id) { serverId = id; }
		// Region of the player: no data names it yet, so 0 (the callers' ordinary, non-region-1 path).
		public int GetCurRegion() { return 0; }

		public uint GetHP() { return Hp; }
		public uint GetHp() { return Hp; }
		public uint h() { return Hp; }
		public void SetHp(uint hp) { Hp = hp; }
		public void SetHp(int hp) { Hp = (uint)hp; }
		public void SetMaxHp(uint hp) { HpMax = hp; }

		public void SetHpAndSp(uint hp, uint sp)
		{
			Hp = hp;
			this.sp = sp;
		}
		public uint GetMaxHP() { return HpMax; }
		public uint GetHpMax() { return HpMax; }
		public uint I() { return HpMax; }

		public ushort GetProfession() { return Profession; }
		public ushort GetJob() { return Profession; }
		public ushort GetProfessionID() { return Profession; }
		public ushort K() { return Profession; }
		public byte GetGender() { return gender; }
		public byte GetSex() { return gender; }
		public byte k() { return gender; }
		public void A(int value) { gender = (byte)value; }
		public void SetProfession(ushort profession) { Profession = profession; }
		public void SetGender(int value) { gender = (byte)value; }
		// Arena preview: the faction is the profession (StArenaPlayer.faction), the head id the portrait.
		public void SetFaction(int profession) { SetOccupation(profession); }
		public void SetHeadId(ushort id) { SetPortrait(id); }
		private ushort fashionId;
		public void SetFashionId(ushort id) { fashionId = id; }
		// The player's current form (second index of the talk-head table): no form change is kept, so 0, the ordinary form.
		public int GetCurType() { return 0; }
		public uint GetGuildId() { return guildId; }
		public void SetGuildId(uint id) { guildId = id; }
		public int GetWeaponPack() { return weaponPack; }
		public void SetWeaponPack(int pack) { weaponPack = pack; }
		public ushort GetConfigId() { return (ushort)CsvId; }
		public int GetTargetId() { return targetId; }
		public void SetTargetId(int id) { targetId = id; }

		public Vector3 Position
		{
			get { return Pos; }
			set { Pos = value; }
		}

		public Vector3 GetPosition() { return Pos; }
		// Puts the actor straight at x, z (a developer command), dropping any move under way.
		public void TeleportTo(float x, float z)
		{
			StopMove();
			Pos = new Vector3(x, Pos.y, z);
		}

		// Middle of the body: half the height above the feet.
		public Vector3 Center
		{
			get { return Pos + Vector3.up * (Height * 0.5f); }
		}

		public Vector3 L() { return Pos; }
		public Vector3 GetScenePos() { return Pos; }
		public void SetPosition(Vector3 pos) { Pos = pos; }
		public void a(Vector3 pos) { Pos = pos; }
		public void B(Vector3 pos) { Pos = pos; }
		public bool aB() { return IsMoving(); }
		public void A(Vector3 pos) { Pos = pos; }
		public void SetScenePos(Vector3 pos) { Pos = pos; }
		public void SetWorldPosition(Vector3 pos) { Pos = pos; }

		public void SetRenderPos(Vector3 pos)
		{
			if (Object != null)
			{
				Object.transform.position = pos;
			}
		}

		public void SetModelPosition(Vector3 pos)
		{
			if (Object != null)
			{
				Object.transform.localPosition = pos;
			}
		}

		public Vector3 GetRotation()
		{
			return Object != null ? Object.transform.localEulerAngles : Vector3.zero;
		}

		public new void LookAt(Vector3 target)
		{
			base.LookAt = target;
			if (Object != null)
			{
				Object.transform.LookAt(target);
			}
		}

		// Friendly: itself, a team member, or the same non-zero faction.
		public bool IsFriendly(EntityBase other)
		{
			if (other == null)
			{
				return false;
			}
			if (other == this || Gameplay.TeamService.GetInstance().IsMember(other.GetId()))
			{
				return true;
			}
			return FactionId != 0 && other.FactionId == FactionId;
		}

		public void SetRotation(Vector3 euler)
		{
			if (Object != null)
			{
				Object.transform.localEulerAngles = euler;
			}
		}

		public float GetScale() { return Scale; }
		public void SetScale(float scale) { Scale = scale; }
		public void A(float scale) { Scale = scale; }

		public void SetLocalScale(float scale)
		{
			if (Object != null)
			{
				Object.transform.localScale = new Vector3(scale, scale, scale);
			}
		}

		public GameObject GetGameObject() { return Object; }
		public GameObject F() { return Object; }
		public bool z() { return IsMoving(); }
		public GameObject GetObj() { return Object; }
		public GameObject GetCurrentPlayer() { return Object; }
		public GameObject GetRenderObj() { return Object; }
		public GameObject GetMountObject() { return mountObject; }
		public void SetMountObject(GameObject go) { mountObject = go; }
		public Game.HumanoidAvatar GetAvatar() { return Avatar; }

		public bool IsLoading() { return Loading; }
		public bool IsLoadQueued() { return NeedLoadModel; }

		// Queues the model; the next Tick (Character.Update) loads it.
		public void LoadModel()
		{
			InitModel();
		}

		// Reload after the model object was lost; InitModel always queues a fresh load.
		public void LoadModel(bool reload) { InitModel(); }

		public void SetModelLoadCallback(ModelLoadCallback callback)
		{
			modelLoadCallback = callback;
			if (callback != null && Object != null)
			{
				callback(this);
			}
		}

		// GameContext's show-others switch: Show(true) shows the actor, Show(false) hides it.
		public void Show(bool show) { SetHidden(!show); }
		private uint ownerId;
		public virtual uint GetOwnerId() { return ownerId; }

		public bool IsHidden() { return hidden; }
		// The type mask has no gatherable kind, so no actor counts as a collection object (neutral).
		public bool IsCollection() { return false; }

		public void SetHidden(bool value)
		{
			hidden = value;
			if (Object != null)
			{
				Object.SetActive(!value);
			}
		}

		public void SetNameplateVisible(bool value) { ShowHeadInfo = value; }
		public void SetNameColor(Color color) { NameColor = color; }
		public void a(Color color) { NameColor = color; }
		public void SetStandalone(bool value) { standalone = value; }
		public void SetHostile(bool value) { hostile = value; }
		public void MarkHit(bool value) { hit = value; }
		public void SetEffectActive(bool value) { effectActive = value; }

		// Casting (Platform.AttackState): a hidden actor makes no sound, a moving one breaks its cast.
		private int targetPointId;
		public bool IsSilent() { return hidden; }
		public void SetTargetPointID(int id) { targetPointId = id; }
		public int GetTargetPointID() { return targetPointId; }
		public bool CheckBreakMove() { return IsMoving(); }
		// AttackRecordProcessor's names: v no hit sound, ab no hit reaction (dead), aA a monster source.
		public bool v() { return IsSilent(); }
		public bool ab() { return IsDead(); }
		// The radar's name: aa a hidden actor (the phone radar skips IsHidden where this skips aa).
		public bool aa() { return IsHidden(); }
		public bool aA() { return IsMonster(); }
		public Vector3 GetForward() { return Object != null ? Object.transform.forward : Vector3.forward; }

		// States the server put on the actor (ActorRegistry.IsValidTarget skips an untargetable one).
		private readonly System.Collections.Generic.HashSet<global::Gameplay2.StateType> states = new System.Collections.Generic.HashSet<global::Gameplay2.StateType>();
		public System.Collections.Generic.HashSet<global::Gameplay2.StateType> GetStates() { return states; }

		// UI model helpers: put a model object into the local (UI preview) layer as the main code does.
		public static void SetObjectLayer(GameObject go) { RefreshLocalObject(go); }
		public static void SetLayer(GameObject go) { RefreshLocalObject(go); }
		public static void ActiveLayer(GameObject go) { RefreshLocalObject(go); }
		public static void SetupModel(GameObject go) { RefreshLocalObject(go); }
		public static void Attach(GameObject go) { RefreshLocalObject(go); }
	}
}
