/*
 * Drives the local player's own movement through one shared instance, and Tick runs four steps in
 * a fixed order: follow-target chasing, waypoint stepping, position sync and transfer-area checks.
 * MoveTo, NavigateToPoint, NavigateToTarget and SetTarget reset the shared target fields. MoveTo
 * and Arrive then either ask the map service for an asynchronous path, which OnPathFound stores, or,
 * for another map, walk to an exit area or start a world-map transfer; NavigateToPoint and
 * NavigateToTarget hand the walk on to the program's role (PlayerRole.FindPath), whose frames step
 * it. UpdatePath consumes the path one waypoint at a time and interacts with a building or NPC
 * target once it is reached. Arrive resumes a stored cross-map destination.
 */
namespace Flags
{
	using System;
	using System.Collections.Generic;
	using Dispatch;
	using App.Configuration;
	using D;
	using Gameplay;
	using App.Tiles;
	using Catalog;
	using Network.Messages;
	using Localization;
	using Game.UI;
	using UnityEngine;

	internal sealed partial class GameContext : Player
	{
		/// <summary>
		/// Listeners called on every SetCurrentState call; AddStateChanged and RemoveStateChanged
		/// combine and remove them.
		/// </summary>
		private ProgressHandler stateChanged;

		public void AddStateChanged(ProgressHandler handler)
		{
			stateChanged = (ProgressHandler)Delegate.Combine(stateChanged, handler);
		}

		public void RemoveStateChanged(ProgressHandler handler)
		{
			stateChanged = (ProgressHandler)Delegate.Remove(stateChanged, handler);
		}

		/// <summary>
		/// NavigateToTarget turns Pending into Building or Character from catalog item data; None
		/// means nothing to interact with on arrival.
		/// </summary>
		public enum NavigationMode
		{
			None,
			Building,
			Character,
			Pending
		}

		/// <summary>
		/// Waypoints still to walk, consumed from index 0; OnPathFound replaces the whole list when
		/// a request completes.
		/// </summary>
		private List<Vector3> path = new List<Vector3>();
		private Vector3 nextWaypoint = default(Vector3);
		/// <summary>
		/// Set when path[0] must be issued as a move; UpdatePath clears it once the move is issued.
		/// </summary>
		private bool needsMove;
		/// <summary>
		/// Keeps syncing for one more send after aB() turns false, so the server receives the final
		/// position.
		/// </summary>
		private bool positionDirty;
		private float lastSyncTime;
		private float lastAreaCheckTime;
		/// <summary>
		/// Building or NPC id for the interaction at arrival; 0 means none, and navigationMode says
		/// which kind it is.
		/// </summary>
		private int targetId;
		private GameContext.NavigationMode navigationMode;
		/// <summary>
		/// Cross-map destination; 0 means none, and targetX and targetZ hold the point on that map.
		/// </summary>
		private int targetMapId;
		private float targetX;
		private float targetZ;
		/// <summary>
		/// Destination value of the transfer area found at the last check, or -1 when outside all
		/// areas; stops the world-map action from repeating while the player stays in one area.
		/// </summary>
		private int currentAreaId = -1;
		private uint[] slots = new uint[35];
		private uint currentState;
		public bool IsManual;
		/// <summary>
		/// The only instance, because the constructor is private.
		/// </summary>
		private static readonly GameContext instance = new GameContext();
		private uint sortOrder;
		private ulong timestamp;
		private ulong seed;
		private int level;
		private bool highlighted = true;
		private uint followTargetId;
		private int followSkillId;
		private bool isEnabled;
		private GameContext()
		{
			this.SetTimestamp(0uL);
			this.SetSeed(0uL);
			eji = Color.green;
			ejd = true;
		}

		public uint IsHighlighted()
		{
			return sortOrder;
		}

		public void SetSortOrder(uint value)
		{
			sortOrder = value;
		}

		public void Reset2()
		{
			((EntityBase)this).E().A();
			this.GetBuffMgr().Clear();
		}

		public ulong GetHeadState()
		{
			return timestamp;
		}

		public void SetTimestamp(ulong value)
		{
			timestamp = value;
		}

		public ulong GetIcon()
		{
			return seed;
		}

		public void SetSeed(ulong value)
		{
			seed = value;
		}

		/// <summary>
		/// Valid indices are 0 through 34; any other index logs an error and returns 0, the same
		/// value as an empty slot.
		/// </summary>
		public uint GetSlot(int index)
		{
			if (index >= 0 && index < 35)
			{
				return slots[index];
			}
			EntityBase.Log.Error(StringTable.GetString1725());
			return 0u;
		}

		/// <summary>
		/// An index outside 0 through 34 logs an error and leaves the array unchanged.
		/// </summary>
		public void SetSlot(int index, uint value)
		{
			if (index >= 0 && index < 35)
			{
				slots[index] = value;
			}
			else
			{
				EntityBase.Log.Error(StringTable.GetString1726());
			}
		}

		public int GetSeverity()
		{
			return level;
		}

		public void SetLevel(int value)
		{
			level = value;
		}

		public override void Begin()
		{
			base.Begin();
			// Starts the one-second area-check throttle from now, so the first check waits a full
			// second.
			lastAreaCheckTime = Time.realtimeSinceStartup;
		}

		public bool GetSortOrder()
		{
			return highlighted;
		}

		/// <summary>
		/// Pets owned by someone else get the inverse of the flag, and the player's own pets always
		/// get true. Players that are not Y() and not in the team get the inverse. NPCs get the
		/// flag, or false when their template's IsDisappeared() is set.
		/// </summary>
		public void SetHighlighted(bool value)
		{
			highlighted = value;
			List<EntityBase> pets = ActorRegistry.Instance.FindByKind(PlayerScope.Pet);
			for (int i = 0; i < pets.Count; i++)
			{
				EntityBase actor = pets[i];
				Pet pet = actor as Pet;
				if (pet != null)
				{
					if (pet.GetOwnerId() != GetInstance().f())
					{
						pet.Show(!value);
					}
					else
					{
						pet.Show(true);
					}
				}
			}
			List<EntityBase> players = ActorRegistry.Instance.FindByKind(PlayerScope.Player);
			for (int i = 0; i < players.Count; i++)
			{
				EntityBase actor = players[i];
				Player player = actor as Player;
				if (player != null && !player.Y() && !TeamService.A().B(player.f()))
				{
					player.Show(!value);
				}
			}
			List<EntityBase> npcs = ActorRegistry.Instance.FindByKind(PlayerScope.Npc);
			for (int i = 0; i < npcs.Count; i++)
			{
				EntityBase actor = npcs[i];
				NpcEntity npc = actor as NpcEntity;
				NpcTemplate template = DataManager.a().A(npc.g());
				if (npc != null && template != null)
				{
					npc.Show(template.IsDisappeared() ? false : value);
				}
			}
		}

		public uint GetDisplayName()
		{
			return followTargetId;
		}

		private void SetFollowTargetId(uint value)
		{
			followTargetId = value;
		}

		public int PlayAlert()
		{
			return this.followSkillId;
		}

		private void SetFollowSkillId(int value)
		{
			this.followSkillId = value;
		}

		public bool GetEnabled()
		{
			return isEnabled;
		}

		public void SetEnabled(bool value)
		{
			isEnabled = value;
		}

		public uint GetCurrentState()
		{
			return currentState;
		}

		public void SetCurrentState(uint value)
		{
			// Listeners fire even when the value does not change.
			currentState = value;
			if (stateChanged != null)
			{
				stateChanged();
			}
		}

		public static GameContext GetInstance()
		{
			return instance;
		}

		/// <summary>
		/// UpdateFollowTarget requests a path before UpdatePath consumes the current one;
		/// SyncPosition runs after movement so it sees this tick's state.
		/// </summary>
		public override void Tick()
		{
			base.Tick();
			this.UpdateFollowTarget();
			this.UpdatePath();
			this.SyncPosition();
			this.CheckTransferAreas();
		}

		/// <summary>
		/// When the map service maps the point, the mapped x and z are used and the enabled flag
		/// becomes true; otherwise the raw point is kept and the flag becomes false. All follow,
		/// interaction and cross-map state is cleared so no old navigation resumes.
		/// </summary>
		public void Warp(Vector3 position)
		{
			Vector2 mapped;
			if (MapScaleService.Instance().GetPosCanWalk(position.x, position.z, out mapped))
			{
				position.x = mapped.x;
				position.z = mapped.y;
				this.SetEnabled(true);
			}
			else
			{
				this.SetEnabled(false);
			}
			base.B(position);
			this.SetTarget(0u, 0);
			this.targetId = 0;
			this.navigationMode = GameContext.NavigationMode.None;
			this.targetMapId = 0;
		}

		public void StopAt(Vector3 position)
		{
			this.MoveTo(position);
			// Must come after MoveTo, which resets IsManual to false; a manual move skips the
			// auto-fight call in UpdatePath.
			this.IsManual = true;
		}

		public void MoveTo(Vector3 position)
		{
			this.targetId = 0;
			this.navigationMode = GameContext.NavigationMode.None;
			this.targetMapId = 0;
			this.SetFollowTargetId(0u);
			this.SetFollowSkillId(0);
			this.path.Clear();
			this.RequestPath(position);
			this.IsManual = false;
		}

		/// <summary>
		/// Leaves targetId and the cross-map destination untouched. It clears the path so the next
		/// request from UpdateFollowTarget is the one walked.
		/// </summary>
		public void SetTarget(uint entityId, int skillId)
		{
			this.SetFollowTargetId(entityId);
			this.SetFollowSkillId(skillId);
			this.path.Clear();
			this.IsManual = false;
		}

		public void NavigateToTarget(int id, GameContext.NavigationMode mode)
		{
			this.IsManual = false;
			this.targetId = id;
			this.navigationMode = mode;
			this.targetMapId = 0;
			this.SetFollowTargetId(0u);
			this.SetFollowSkillId(0);
			this.path.Clear();
			// A Source().GetLinkKind() of 1 selects Building and 2 selects Character, and either replaces
			// the id with Source().GetLinkId(). Any other value keeps Pending, so no navigation starts.
			if (this.navigationMode == GameContext.NavigationMode.Pending)
			{
				Catalog.ItemData item = Catalog.ItemManager.Instance().Find(id);
				if (item != null)
				{
					if (item.Source().GetLinkKind() == 1)
					{
						this.navigationMode = GameContext.NavigationMode.Building;
						this.targetId = item.Source().GetLinkId();
					}
					else if (item.Source().GetLinkKind() == 2)
					{
						this.navigationMode = GameContext.NavigationMode.Character;
						this.targetId = item.Source().GetLinkId();
					}
				}
			}
			if (this.navigationMode == GameContext.NavigationMode.Building)
			{
				D.NpcEntry building = NpcDatabase.a().A(this.targetId);
				if (building != null)
				{
					// Aims one unit in front of the building: its position plus forward rotated by
					// GetFacing() degrees around Y. For example, a building at (10, 0, 20) with angle 90
					// gives (11, 0, 20).
					Vector3 front = new Vector3((float)building.GetMapX(), 0f, (float)building.GetMapZ()) + Quaternion.Euler(0f, (float)building.GetFacing(), 0f) * Vector3.forward;
					Game.PlayerRole.Instance.FindPath(building.GetMapId(), front.x, front.z);
				}
			}
			else if (this.navigationMode == GameContext.NavigationMode.Character)
			{
				NpcTemplate npc = DataManager.a().A(this.targetId);
				if (npc != null)
				{
					Game.PlayerRole.Instance.FindPath(npc.GetMapId(), (float)npc.GetMapX(), (float)npc.GetMapZ());
				}
			}
		}

		public void NavigateToPoint(int mapId, float x, float z)
		{
			this.IsManual = false;
			this.targetId = 0;
			this.navigationMode = GameContext.NavigationMode.None;
			this.targetMapId = mapId;
			this.SetFollowTargetId(0u);
			this.SetFollowSkillId(0);
			this.path.Clear();
			Game.PlayerRole.Instance.FindPath(mapId, x, z);
		}

		/// <summary>
		/// If the player is now on targetMapId, it clears that map and paths to the stored point;
		/// otherwise it routes across maps again. Resetting the timer keeps a transfer area under
		/// the arrival spot from firing within a second.
		/// </summary>
		public void Arrive()
		{
			this.IsManual = false;
			this.SetFollowTargetId(0u);
			this.SetFollowSkillId(0);
			AutoFightManager.Instance().ResetForChangeMap();
			AutoFightManager.Instance().RestartRoleAutoFight();
			if (this.targetMapId == Session.GameContext.Instance().GetMapId())
			{
				this.targetMapId = 0;
				this.RequestPath(new Vector3(this.targetX, 0f, this.targetZ));
			}
			else
			{
				this.GoToMapPoint(this.targetMapId, this.targetX, this.targetZ);
			}
			this.lastAreaCheckTime = Time.realtimeSinceStartup;
		}

		private void RequestPath(Vector3 destination)
		{
			// Copying the current height makes both the distance and the path request horizontal.
			destination.y = base.L().y;
			// Within 0.1 units no request is made and needsMove is left as it was.
			if (Vector3.Distance(base.L(), destination) < 0.1f)
			{
				return;
			}
			this.needsMove = true;
			// The result arrives later through OnPathFound; until then the old path, if any,
			// stays.
			MapScaleService.Instance().FindPath(base.L(), destination, new Action<List<Vector3>>(this.OnPathFound));
		}

		private void GoToMapPoint(int mapId, float x, float z)
		{
			// Map 0 means no destination.
			if (mapId == 0)
			{
				return;
			}
			this.targetX = x;
			this.targetZ = z;
			if (mapId == Session.GameContext.Instance().GetMapId())
			{
				this.RequestPath(new Vector3(x, 0f, z));
				return;
			}
			MapInfo targetMap = MapInfoManager.Instance().GetMapInfo(mapId);
			if (targetMap == null)
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString1727()));
				return;
			}
			MapInfo currentMap = MapInfoManager.Instance().GetMapInfo(Session.GameContext.Instance().GetMapId());
			if (currentMap == null)
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString1727()));
				return;
			}
			// When the target map's IsBuildingOnly() is set and its GetRootMapId() differs from the current map's, the
			// route goes through one of its GetBuildings() buildings. One located on the current map is
			// preferred; otherwise the first is used.
			if (targetMap.IsBuildingOnly() && currentMap.GetRootMapId() != targetMap.GetRootMapId())
			{
				if (targetMap.GetBuildings().Count <= 0)
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString1727()));
					return;
				}
				foreach (int buildingId in targetMap.GetBuildings())
				{
					D.NpcEntry building = NpcDatabase.a().A(buildingId);
					if (building != null && building.GetMapId() == Session.GameContext.Instance().GetMapId())
					{
						this.NavigateToTarget(buildingId, GameContext.NavigationMode.Building);
						return;
					}
				}
				this.NavigateToTarget(targetMap.GetBuildings()[0], GameContext.NavigationMode.Building);
				return;
			}
			this.targetMapId = mapId;
			Vector3 exitPoint;
			// Unless the player is on map 4 heading anywhere but map 9, the player walks to an
			// exit area of the current map; from map 4 the world map is used instead.
			if (Session.GameContext.Instance().GetMapId() != 4 || this.targetMapId == 9)
			{
				exitPoint = new Vector3(0f, 0f, 0f);
				if (this.TryFindExitPoint(out exitPoint))
				{
					this.RequestPath(exitPoint);
					return;
				}
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString1727()));
				EntityBase.Log.ErrorFormat(StringTable.GetString1728(), Session.GameContext.Instance().GetMapId());
				return;
			}
			if (this.targetMapId == 0)
			{
				return;
			}
			int transferTarget = 0;
			MapInfo transferMap = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
			if (transferMap != null)
			{
				transferTarget = (ushort)transferMap.GetRootMapId();
			}
			// A nonzero GetRootMapId() starts a world-map transfer whose completion sends the request through
			// OnTransferFinished; otherwise the map's page is opened when GetWorldMapPoint() is set.
			if (transferTarget != 0)
			{
				DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.StartTransfer((uint)Session.GameContext.Instance().GetMapId(), (uint)transferTarget, new DlgWorldMap.TransferFinishEventHandler(this.OnTransferFinished));
				return;
			}
			MapInfo pageMap = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
			if (pageMap != null && pageMap.GetWorldMapPoint() != 0)
			{
				DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.OpenWithPageIndex((uint)pageMap.GetWorldMapPoint(), pageMap.GetWorldMapPage());
				return;
			}
		}

		/// <summary>
		/// Each area is a rectangle, and the walk target is its centre at the player's height. For
		/// example, x bounds 2 and 8 with z bounds 4 and 10 give (5, y, 7). An area leading
		/// straight to targetMapId wins. Otherwise, if the current map equals its own GetRootMapId() and the
		/// target's GetRootMapId() differs, an area with destination 0 is chosen; in all other cases an area
		/// leading to the current map's GetRootMapId() is chosen.
		/// </summary>
		private bool TryFindExitPoint(out Vector3 point)
		{
			point = Vector3.zero;
			if (Session.GameContext.Instance().GetTransferAreas() == null || Session.GameContext.Instance().GetTransferAreas().Count <= 0)
			{
				return false;
			}
			if (Session.GameContext.Instance().GetMapId() == this.targetMapId)
			{
				return false;
			}
			foreach (TransferArea area in Session.GameContext.Instance().GetTransferAreas())
			{
				Vector3 centre = new Vector3((area.GetMinX() + area.GetMaxX()) * 0.5f, base.L().y, (area.GetMaxZ() + area.GetMinZ()) * 0.5f);
				if (area.GetTargetMapId() == this.targetMapId)
				{
					point = centre;
					return true;
				}
			}
			MapInfo targetMap = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
			MapInfo currentMap = MapInfoManager.Instance().GetMapInfo(Session.GameContext.Instance().GetMapId());
			if (targetMap == null || currentMap == null)
			{
				return false;
			}
			bool exitToRegion = true;
			if (Session.GameContext.Instance().GetMapId() == currentMap.GetRootMapId() && targetMap.GetRootMapId() != currentMap.GetRootMapId())
			{
				exitToRegion = false;
			}
			foreach (TransferArea area in Session.GameContext.Instance().GetTransferAreas())
			{
				Vector3 centre = new Vector3((area.GetMinX() + area.GetMaxX()) * 0.5f, base.L().y, (area.GetMaxZ() + area.GetMinZ()) * 0.5f);
				if (exitToRegion)
				{
					if (area.GetTargetMapId() != currentMap.GetRootMapId())
					{
						continue;
					}
					point = centre;
					return true;
				}
				else
				{
					if (area.GetTargetMapId() == 0)
					{
						point = centre;
						return true;
					}
					continue;
				}
			}
			return false;
		}

		/// <summary>
		/// A null result is ignored and the old path is kept; otherwise the returned list itself
		/// becomes the path.
		/// </summary>
		private void OnPathFound(List<Vector3> result)
		{
			if (result == null)
			{
				return;
			}
			this.path.Clear();
			this.path = result;
		}

		/// <summary>
		/// Moves toward the waypoint with the followed entity as the route. The move state switches
		/// to b when that entity's z() is true, and the skill's D() value is attached when the
		/// skill exists.
		/// </summary>
		private void IssueFollowCommand(Vector3 waypoint, uint entityId, int skillId)
		{
			MoveCommand command = new MoveCommand();
			command.SetPosition(waypoint);
			command.SetRoute(ActorRegistry.Instance.GetEntity(entityId));
			command.SetMoveState(EffectType.Plain);
			if (command.GetRoute() != null && command.GetRoute().z())
			{
				command.SetMoveState(EffectType.b);
			}
			if (skillId != 0 && SkillManager.Instance().GetSkill(skillId) != null)
			{
				command.SetTarget(SkillManager.Instance().GetSkill(skillId).Coordinates());
			}
            GetInstance().A(command);
		}

		/// <summary>
		/// Returns false for a null entity or a negative distance. When the entity's z() is true
		/// and it has an F() object, the point lies distance units ahead along its facing flattened onto
		/// the ground. Otherwise the map service's mapped position is used.
		/// </summary>
		private bool TryGetPointAhead(out Vector3 point, EntityBase entity, float distance)
		{
			point = Vector3.zero;
			if (entity == null || (double)distance < 0.0)
			{
				return false;
			}
			Vector3 forward = Vector3.zero;
			if (entity.z() && entity.F() != null)
			{
				forward = entity.F().transform.forward;
				forward.y = 0f;
				forward.Normalize();
				point = entity.L() + forward * distance;
				return true;
			}
			Vector2 mapped;
			if (MapScaleService.Instance().GetJoystickMovePos(entity.L().x, entity.L().z, out mapped))
			{
				point = new Vector3(mapped.x, entity.L().y, mapped.y);
				return true;
			}
			return false;
		}

		private void UpdateFollowTarget()
		{
			EntityBase target = ActorRegistry.Instance.GetEntity(this.GetDisplayName());
			// Uses the target's own height with the player's x and z, so only horizontal distance
			// counts; a path is requested every tick while that distance exceeds 0.9.
			if (target != null && Vector3.Distance(target.L(), new Vector3(base.L().x, target.L().y, base.L().z)) > 0.9)
			{
				float distance = 1f;
				Vector3 point = target.L();
				if (!this.TryGetPointAhead(out point, target, distance))
				{
					point = target.L();
				}
				this.RequestPath(point);
			}
		}

		private void UpdatePath()
		{
			if (this.path.Count > 0)
			{
				if (this.needsMove)
				{
					this.nextWaypoint = this.path[0];
					// With no follow target the player moves directly, and the auto-fight call is
					// made only for non-manual moves.
					if (this.GetDisplayName() == 0u)
					{
						base.B(this.nextWaypoint);
						if (!this.IsManual)
						{
							AutoFightManager.Instance().OnSkillEnd();
						}
					}
					else
					{
						this.IssueFollowCommand(this.nextWaypoint, this.GetDisplayName(), this.PlayAlert());
					}
					this.needsMove = false;
				}
				else
				{
					this.nextWaypoint = this.path[0];
					this.nextWaypoint.y = base.L().y;
					// A waypoint counts as reached within 0.4 units; it is removed and the next
					// one is issued on the following tick.
					if (Vector3.Distance(base.L(), this.nextWaypoint) < 0.4f)
					{
						this.path.RemoveAt(0);
						this.needsMove = true;
						return;
					}
					// When aB() reports false before the waypoint is reached, the move is reissued
					// next tick.
					if (!GetInstance().aB())
					{
						this.needsMove = true;
					}
				}
			}
			else if (this.targetId != 0 && (double)Vector2.Distance(new Vector2(base.L().x, base.L().z), new Vector2(this.targetX, this.targetZ)) < 1.5)
			{
				if (this.navigationMode == GameContext.NavigationMode.Building)
				{
					Monster summon = ActorRegistry.Instance.FindSummonByKind(this.targetId);
					if (summon != null)
					{
						App.Tiles.ItemManager.Instance().TalkToNpc(summon.f());
					}
				}
				else if (this.navigationMode == GameContext.NavigationMode.Character)
				{
					NpcEntity npc = ActorRegistry.Instance.FindNearestMonster(this.targetId);
					if (npc != null)
					{
						ActorRegistry.Instance.SelectTarget(npc.f());
						if (npc.Definition() != null)
						{
							// Definitions matching Types entries 0, 5, 1 or 4 get slot 0 cast on
							// them unless A() holds for that actor; entry 3 gets the definition's
							// own i() skill.
							if ((npc.Definition().coh() == ElementTypes.Types[0] || npc.Definition().coh() == ElementTypes.Types[5] || npc.Definition().coh() == ElementTypes.Types[1] || npc.Definition().coh() == ElementTypes.Types[4])
								&& !GetInstance().A(npc))
							{
								SkillManager.Instance().CastSlotOnEntity(npc.f(), 0);
							}
							else if (npc.Definition().coh() == ElementTypes.Types[3])
							{
								SkillManager.Instance().CastOnEntity(npc.f(), npc.Definition().i());
								AutoFightManager.Instance().OnSkillEnd();
							}
						}
					}
				}
				// Cleared even when no actor was found, so each arrival is handled only once.
				this.targetId = 0;
				this.navigationMode = GameContext.NavigationMode.None;
			}
		}

		/// <summary>
		/// Sends x and z at most every 0.5 seconds while aB() is true. One more send follows after
		/// aB() turns false, and only that send clears the dirty flag.
		/// </summary>
		private void SyncPosition()
		{
			bool moving = this.aB();
			if (moving)
			{
				this.positionDirty = true;
			}
			if (this.positionDirty && Time.realtimeSinceStartup > this.lastSyncTime + 0.5f)
			{
				this.lastSyncTime = Time.realtimeSinceStartup;
				K.PositionSyncRequest message = new K.PositionSyncRequest();
				message.X = base.L().x;
				message.Z = base.L().z;
				NetworkManager.GetInstance().GetConnection().SendMessage(message);
				if (!moving)
				{
					this.positionDirty = false;
				}
			}
		}

		public void OnTargetRemoved(EquipSoulData data)
		{
			if (data == null)
			{
				return;
			}
			K.DestinationDroppedNotify message = new K.DestinationDroppedNotify();
			message.Decode(data);
			// Drops the cross-map destination only when Applies is nonzero and MapId names the current
			// target map.
			if (message.Applies != 0 && this.targetMapId == message.MapId)
			{
				this.targetMapId = 0;
				this.targetX = 0f;
				this.targetZ = 0f;
				this.targetId = 0;
			}
		}

		/// <summary>
		/// Sends the target map's GetRootMapId() value; nothing is sent when the map is unknown.
		/// </summary>
		private void OnTransferFinished()
		{
			K.TransferFinishedRequest message = new K.TransferFinishedRequest();
			MapInfo map = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
			if (map == null)
			{
				return;
			}
			message.MapId = (ushort)map.GetRootMapId();
			NetworkManager.GetInstance().GetConnection().SendMessage(message);
		}

		private void CheckTransferAreas()
		{
			// The timer resets only when the check actually runs with aB() false. While aB() stays
			// true, the check runs on the first tick after it turns false.
			if (Time.realtimeSinceStartup > this.lastAreaCheckTime + 1f)
			{
				bool inside = false;
				if (!this.aB() && Session.GameContext.Instance().GetTransferAreas() != null)
				{
					this.lastAreaCheckTime = Time.realtimeSinceStartup;
					foreach (TransferArea area in Session.GameContext.Instance().GetTransferAreas())
					{
						// Inside means x between GetMinX() and GetMaxX() and z between GetMinZ() and GetMaxZ(), bounds
						// included; only the first matching area is handled.
						if (area != null && base.L().x >= area.GetMinX() && base.L().x <= area.GetMaxX() && base.L().z >= area.GetMinZ() && base.L().z <= area.GetMaxZ())
						{
							inside = true;
							ushort destination = 0;
							// A destination of 0 takes its value from the target map's GetRootMapId() when a
							// cross-map destination exists.
							if (area.GetTargetMapId() == 0)
							{
								if (this.targetMapId != 0)
								{
									MapInfo map = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
									if (map != null)
									{
										destination = (ushort)map.GetRootMapId();
									}
								}
							}
							else
							{
								destination = (ushort)area.GetTargetMapId();
							}
							if (area.GetTargetMapId() == 0)
							{
								// Acts only on entering, not while standing inside the same area.
								if (area.GetTargetMapId() != this.currentAreaId)
								{
									if (this.targetMapId != 0)
									{
										if (destination != 0)
										{
											DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.StartTransfer((uint)Session.GameContext.Instance().GetMapId(), destination, new DlgWorldMap.TransferFinishEventHandler(this.OnTransferFinished));
											// Pushes the next check ten seconds ahead so the
											// transfer is not restarted while it runs.
											this.lastAreaCheckTime += 10f;
										}
										else
										{
											MapInfo pageMap = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
											if (pageMap != null && pageMap.GetWorldMapPoint() != 0)
											{
												DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.OpenWithPageIndex((uint)pageMap.GetWorldMapPoint(), pageMap.GetWorldMapPage());
											}
										}
									}
									else
									{
										DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.OpenAtCurrentLocation();
									}
								}
							}
							else
							{
								K.TransferFinishedRequest message = new K.TransferFinishedRequest();
								message.MapId = destination;
								NetworkManager.GetInstance().GetConnection().SendMessage(message);
								// With the timer just set to now, adding one second means a player
								// standing in the area resends roughly every two seconds.
								this.lastAreaCheckTime += 1f;
							}
							this.currentAreaId = area.GetTargetMapId();
							break;
						}
					}
				}
				// Leaving all areas resets the tracker, so re-entering an area triggers it again.
				if (!inside)
				{
					this.currentAreaId = -1;
				}
			}
		}
	}
}
