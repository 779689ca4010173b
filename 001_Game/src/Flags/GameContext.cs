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

		public void AddStateChanged(ProgressHandler ak)
		{
			stateChanged = (ProgressHandler)Delegate.Combine(stateChanged, ak);
		}

		public void RemoveStateChanged(ProgressHandler ak)
		{
			stateChanged = (ProgressHandler)Delegate.Remove(stateChanged, ak);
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

		public void SetSortOrder(uint ak)
		{
			sortOrder = ak;
		}

		public void Reset2()
		{
			((LocalPlayer)this).E().A();
			this.p().ehd();
		}

		public ulong GetHeadState()
		{
			return timestamp;
		}

		public void SetTimestamp(ulong ak)
		{
			timestamp = ak;
		}

		public ulong GetIcon()
		{
			return seed;
		}

		public void SetSeed(ulong ak)
		{
			seed = ak;
		}

		/// <summary>
		/// Valid indices are 0 through 34; any other index logs an error and returns 0, the same
		/// value as an empty slot.
		/// </summary>
		public uint GetSlot(int ak)
		{
			if (ak >= 0 && ak < 35)
			{
				return slots[ak];
			}
			LocalPlayer.eis.Error(StringTable.GetString1725());
			return 0u;
		}

		/// <summary>
		/// An index outside 0 through 34 logs an error and leaves the array unchanged.
		/// </summary>
		public void SetSlot(int ak, uint al)
		{
			if (ak >= 0 && ak < 35)
			{
				slots[ak] = al;
			}
			else
			{
				LocalPlayer.eis.Error(StringTable.GetString1726());
			}
		}

		public int GetSeverity()
		{
			return level;
		}

		public void SetLevel(int ak)
		{
			level = ak;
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
		/// flag, or false when their template's k() is set.
		/// </summary>
		public void SetHighlighted(bool ak)
		{
			highlighted = ak;
			List<LocalPlayer> al = ActorRegistry.Instance.FindByKind(PlayerScope.C);
			for (int am = 0; am < al.Count; am++)
			{
				LocalPlayer an = al[am];
				Pet ao = an as Pet;
				if (ao != null)
				{
					if (ao.GetOwnerId() != ((LocalPlayer)GetInstance()).f())
					{
						ao.c(!ak);
					}
					else
					{
						ao.c(true);
					}
				}
			}
			List<LocalPlayer> ap = ActorRegistry.Instance.FindByKind(PlayerScope.a);
			for (int aq = 0; aq < ap.Count; aq++)
			{
				LocalPlayer ar = ap[aq];
				Player @as = ar as Player;
				if (@as != null && !@as.Y() && !TeamService.A().B(((LocalPlayer)@as).f()))
				{
					@as.c(!ak);
				}
			}
			List<LocalPlayer> at = ActorRegistry.Instance.FindByKind(PlayerScope.B);
			for (int au = 0; au < at.Count; au++)
			{
				LocalPlayer av = at[au];
				NpcEntity aw = av as NpcEntity;
				NpcTemplate ax = DataManager.a().A(((LocalPlayer)aw).g());
				if (aw != null && ax != null)
				{
					aw.c(ax.k() ? false : ak);
				}
			}
		}

		public uint GetDisplayName()
		{
			return followTargetId;
		}

		private void SetFollowTargetId(uint ak)
		{
			followTargetId = ak;
		}

		public int PlayAlert()
		{
			return this.followSkillId;
		}

		private void SetFollowSkillId(int ak)
		{
			this.followSkillId = ak;
		}

		public bool GetEnabled()
		{
			return isEnabled;
		}

		public void SetEnabled(bool ak)
		{
			isEnabled = ak;
		}

		public uint GetCurrentState()
		{
			return currentState;
		}

		public void SetCurrentState(uint ak)
		{
			// Listeners fire even when the value does not change.
			currentState = ak;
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
		public void Warp(Vector3 ak)
		{
			Vector2 al;
			if (MapScaleService.a().a(ak.x, ak.z, out al))
			{
				ak.x = al.x;
				ak.z = al.y;
				this.SetEnabled(true);
			}
			else
			{
				this.SetEnabled(false);
			}
			base.B(ak);
			this.SetTarget(0u, 0);
			this.targetId = 0;
			this.navigationMode = GameContext.NavigationMode.None;
			this.targetMapId = 0;
		}

		public void StopAt(Vector3 ak)
		{
			this.MoveTo(ak);
			// Must come after MoveTo, which resets IsManual to false; a manual move skips the
			// auto-fight call in UpdatePath.
			this.IsManual = true;
		}

		public void MoveTo(Vector3 ak)
		{
			this.targetId = 0;
			this.navigationMode = GameContext.NavigationMode.None;
			this.targetMapId = 0;
			this.SetFollowTargetId(0u);
			this.SetFollowSkillId(0);
			this.path.Clear();
			this.RequestPath(ak);
			this.IsManual = false;
		}

		/// <summary>
		/// Leaves targetId and the cross-map destination untouched. It clears the path so the next
		/// request from UpdateFollowTarget is the one walked.
		/// </summary>
		public void SetTarget(uint ak, int al)
		{
			this.SetFollowTargetId(ak);
			this.SetFollowSkillId(al);
			this.path.Clear();
			this.IsManual = false;
		}

		public void NavigateToTarget(int ak, GameContext.NavigationMode al)
		{
			this.IsManual = false;
			this.targetId = ak;
			this.navigationMode = al;
			this.targetMapId = 0;
			this.SetFollowTargetId(0u);
			this.SetFollowSkillId(0);
			this.path.Clear();
			// A Source().h() of 1 selects Building and 2 selects Character, and either replaces
			// the id with Source().I(). Any other value keeps Pending, so no navigation starts.
			if (this.navigationMode == GameContext.NavigationMode.Pending)
			{
				Catalog.ItemData am = Catalog.ItemManager.Instance().Find(ak);
				if (am != null)
				{
					if (am.Source().h() == 1)
					{
						this.navigationMode = GameContext.NavigationMode.Building;
						this.targetId = am.Source().I();
					}
					else if (am.Source().h() == 2)
					{
						this.navigationMode = GameContext.NavigationMode.Character;
						this.targetId = am.Source().I();
					}
				}
			}
			if (this.navigationMode == GameContext.NavigationMode.Building)
			{
				D.ItemData an = ItemDatabase.a().A(this.targetId);
				if (an != null)
				{
					// Aims one unit in front of the building: its position plus forward rotated by
					// H() degrees around Y. For example, a building at (10, 0, 20) with angle 90
					// gives (11, 0, 20).
					Vector3 ao = new Vector3((float)an.F(), 0f, (float)an.f()) + Quaternion.Euler(0f, (float)an.H(), 0f) * Vector3.forward;
					Game.PlayerRole.Instance.FindPath(an.e(), ao.x, ao.z);
				}
			}
			else if (this.navigationMode == GameContext.NavigationMode.Character)
			{
				NpcTemplate ap = DataManager.a().A(this.targetId);
				if (ap != null)
				{
					Game.PlayerRole.Instance.FindPath(ap.d(), (float)ap.E(), (float)ap.e());
				}
			}
		}

		public void NavigateToPoint(int ak, float al, float am)
		{
			this.IsManual = false;
			this.targetId = 0;
			this.navigationMode = GameContext.NavigationMode.None;
			this.targetMapId = ak;
			this.SetFollowTargetId(0u);
			this.SetFollowSkillId(0);
			this.path.Clear();
			Game.PlayerRole.Instance.FindPath(ak, al, am);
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
			AutoFightManager.a().ResetForChangeMap();
			AutoFightManager.a().RestartRoleAutoFight();
			if (this.targetMapId == Session.GameContext.D().imy())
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

		private void RequestPath(Vector3 ak)
		{
			// Copying the current height makes both the distance and the path request horizontal.
			ak.y = base.L().y;
			// Within 0.1 units no request is made and needsMove is left as it was.
			if (Vector3.Distance(base.L(), ak) < 0.1f)
			{
				return;
			}
			this.needsMove = true;
			// The result arrives later through OnPathFound; until then the old path, if any,
			// stays.
			MapScaleService.a().A(base.L(), ak, new Action<List<Vector3>>(this.OnPathFound));
		}

		private void GoToMapPoint(int ak, float al, float am)
		{
			// Map 0 means no destination.
			if (ak == 0)
			{
				return;
			}
			this.targetX = al;
			this.targetZ = am;
			if (ak == Session.GameContext.D().imy())
			{
				this.RequestPath(new Vector3(al, 0f, am));
				return;
			}
			MapInfo an = MapInfoManager.Instance().GetMapInfo(ak);
			if (an == null)
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.A().A(StringTable.GetString1727()));
				return;
			}
			MapInfo ao = MapInfoManager.Instance().GetMapInfo(Session.GameContext.D().imy());
			if (ao == null)
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.A().A(StringTable.GetString1727()));
				return;
			}
			// When the target map's IsBuildingOnly() is set and its GetRootMapId() differs from the current map's, the
			// route goes through one of its GetBuildings() buildings. One located on the current map is
			// preferred; otherwise the first is used.
			if (an.IsBuildingOnly() && ao.GetRootMapId() != an.GetRootMapId())
			{
				if (an.GetBuildings().Count <= 0)
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.A().A(StringTable.GetString1727()));
					return;
				}
				foreach (int ap in an.GetBuildings())
				{
					D.ItemData aq = ItemDatabase.a().A(ap);
					if (aq != null && aq.e() == Session.GameContext.D().imy())
					{
						this.NavigateToTarget(ap, GameContext.NavigationMode.Building);
						return;
					}
				}
				this.NavigateToTarget(an.GetBuildings()[0], GameContext.NavigationMode.Building);
				return;
			}
			this.targetMapId = ak;
			Vector3 ar;
			// Unless the player is on map 4 heading anywhere but map 9, the player walks to an
			// exit area of the current map; from map 4 the world map is used instead.
			if (Session.GameContext.D().imy() != 4 || this.targetMapId == 9)
			{
				ar = new Vector3(0f, 0f, 0f);
				if (this.TryFindExitPoint(out ar))
				{
					this.RequestPath(ar);
					return;
				}
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.A().A(StringTable.GetString1727()));
				LocalPlayer.eis.ErrorFormat(StringTable.GetString1728(), Session.GameContext.D().imy());
				return;
			}
			if (this.targetMapId == 0)
			{
				return;
			}
			int @as = 0;
			MapInfo at = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
			if (at != null)
			{
				@as = (int)((ushort)at.GetRootMapId());
			}
			// A nonzero GetRootMapId() starts a world-map transfer whose completion sends the request through
			// OnTransferFinished; otherwise the map's page is opened when GetWorldMapPoint() is set.
			if (@as != 0)
			{
				DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.StartTransfer((uint)Session.GameContext.D().imy(), (uint)@as, new DlgWorldMap.TransferFinishEventHandler(this.OnTransferFinished));
				return;
			}
			MapInfo au = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
			if (au != null && au.GetWorldMapPoint() != 0)
			{
				DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.OpenWithPageIndex((uint)au.GetWorldMapPoint(), au.GetWorldMapPage());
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
		private bool TryFindExitPoint(out Vector3 ak)
		{
			ak = Vector3.zero;
			if (Session.GameContext.D().GetTransferAreas() == null || Session.GameContext.D().GetTransferAreas().Count <= 0)
			{
				return false;
			}
			if (Session.GameContext.D().imy() == this.targetMapId)
			{
				return false;
			}
			foreach (TransferArea al in Session.GameContext.D().GetTransferAreas())
			{
				Vector3 am = new Vector3((al.GetMinX() + al.GetMaxX()) * 0.5f, base.L().y, (al.GetMaxZ() + al.GetMinZ()) * 0.5f);
				if (al.GetTargetMapId() == this.targetMapId)
				{
					ak = am;
					return true;
				}
			}
			MapInfo an = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
			MapInfo ao = MapInfoManager.Instance().GetMapInfo(Session.GameContext.D().imy());
			if (an == null || ao == null)
			{
				return false;
			}
			bool ap = true;
			if (Session.GameContext.D().imy() == ao.GetRootMapId() && an.GetRootMapId() != ao.GetRootMapId())
			{
				ap = false;
			}
			foreach (TransferArea aq in Session.GameContext.D().GetTransferAreas())
			{
				Vector3 ar = new Vector3((aq.GetMinX() + aq.GetMaxX()) * 0.5f, base.L().y, (aq.GetMaxZ() + aq.GetMinZ()) * 0.5f);
				if (ap)
				{
					if (aq.GetTargetMapId() != ao.GetRootMapId())
					{
						continue;
					}
					ak = ar;
					return true;
				}
				else
				{
					if (aq.GetTargetMapId() == 0)
					{
						ak = ar;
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
		private void OnPathFound(List<Vector3> ak)
		{
			if (ak == null)
			{
				return;
			}
			this.path.Clear();
			this.path = ak;
		}

		/// <summary>
		/// Moves toward the waypoint with the followed entity as the route. The move state switches
		/// to b when that entity's z() is true, and the skill's D() value is attached when the
		/// skill exists.
		/// </summary>
		private void IssueFollowCommand(Vector3 ak, uint al, int am)
		{
			MoveCommand an = new MoveCommand();
			an.SetPosition(ak);
			an.SetRoute(ActorRegistry.Instance.GetEntity(al));
			an.SetMoveState(EffectType.a);
			if (an.GetRoute() != null && an.GetRoute().z())
			{
				an.SetMoveState(EffectType.b);
			}
			if (am != 0 && SkillManager.Instance().GetSkill(am) != null)
			{
				an.SetTarget(SkillManager.Instance().GetSkill(am).D());
			}
			((LocalPlayer)GetInstance()).A((EffectBase)an);
		}

		/// <summary>
		/// Returns false for a null entity or a negative distance. When the entity's z() is true
		/// and it has an F() object, the point lies am units ahead along its facing flattened onto
		/// the ground. Otherwise the map service's mapped position is used.
		/// </summary>
		private bool TryGetPointAhead(out Vector3 ak, LocalPlayer al, float am)
		{
			ak = Vector3.zero;
			if (al == null || (double)am < 0.0)
			{
				return false;
			}
			Vector3 an = Vector3.zero;
			if (al.z() && al.F() != null)
			{
				an = al.F().transform.forward;
				an.y = 0f;
				an.Normalize();
				ak = al.L() + an * am;
				return true;
			}
			Vector2 ao;
			if (MapScaleService.a().A(al.L().x, al.L().z, out ao))
			{
				ak = new Vector3(ao.x, al.L().y, ao.y);
				return true;
			}
			return false;
		}

		private void UpdateFollowTarget()
		{
			LocalPlayer ak = ActorRegistry.Instance.GetEntity(this.GetDisplayName());
			// Uses the target's own height with the player's x and z, so only horizontal distance
			// counts; a path is requested every tick while that distance exceeds 0.9.
			if (ak != null && Vector3.Distance(ak.L(), new Vector3(base.L().x, ak.L().y, base.L().z)) > 0.9)
			{
				float al = 1f;
				Vector3 am = ak.L();
				if (!this.TryGetPointAhead(out am, ak, al))
				{
					am = ak.L();
				}
				this.RequestPath(am);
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
							AutoFightManager.a().e();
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
					if (!((LocalPlayer)GetInstance()).aB())
					{
						this.needsMove = true;
					}
				}
			}
			else if (this.targetId != 0 && (double)Vector2.Distance(new Vector2(base.L().x, base.L().z), new Vector2(this.targetX, this.targetZ)) < 1.5)
			{
				if (this.navigationMode == GameContext.NavigationMode.Building)
				{
					Monster ak = ActorRegistry.Instance.FindSummonByKind(this.targetId);
					if (ak != null)
					{
						App.Tiles.ItemManager.A().TalkToNpc(ak.f());
					}
				}
				else if (this.navigationMode == GameContext.NavigationMode.Character)
				{
					NpcEntity al = ActorRegistry.Instance.FindNearestMonster(this.targetId);
					if (al != null)
					{
						ActorRegistry.Instance.SelectTarget(((LocalPlayer)al).f());
						if (al.Definition() != null)
						{
							// Definitions matching elv entries 0, 5, 1 or 4 get slot 0 cast on
							// them unless A() holds for that actor; entry 3 gets the definition's
							// own i() skill.
							if ((al.Definition().coh() == ElementTypes.elv[0] || al.Definition().coh() == ElementTypes.elv[5] || al.Definition().coh() == ElementTypes.elv[1] || al.Definition().coh() == ElementTypes.elv[4])
								&& !((LocalPlayer)GetInstance()).A((LocalPlayer)al))
							{
								SkillManager.Instance().CastSlotOnEntity(((LocalPlayer)al).f(), 0);
							}
							else if (al.Definition().coh() == ElementTypes.elv[3])
							{
								SkillManager.Instance().CastOnEntity(((LocalPlayer)al).f(), al.Definition().i());
								AutoFightManager.a().e();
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
			bool ak = this.aB();
			if (ak)
			{
				this.positionDirty = true;
			}
			if (this.positionDirty && Time.realtimeSinceStartup > this.lastSyncTime + 0.5f)
			{
				this.lastSyncTime = Time.realtimeSinceStartup;
				K.PositionSyncRequest al = new K.PositionSyncRequest();
				al.X = base.L().x;
				al.Z = base.L().z;
				NetworkManager.a().A().A(al);
				if (!ak)
				{
					this.positionDirty = false;
				}
			}
		}

		public void OnTargetRemoved(EquipSoulData ak)
		{
			if (ak == null)
			{
				return;
			}
			K.DestinationDroppedNotify al = new K.DestinationDroppedNotify();
			al.Decode((ItemInfo)ak);
			// Drops the cross-map destination only when Applies is nonzero and MapId names the current
			// target map.
			if (al.Applies != 0 && this.targetMapId == al.MapId)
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
			K.TransferFinishedRequest ak = new K.TransferFinishedRequest();
			MapInfo al = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
			if (al == null)
			{
				return;
			}
			ak.MapId = (ushort)al.GetRootMapId();
			NetworkManager.a().A().A(ak);
		}

		private void CheckTransferAreas()
		{
			// The timer resets only when the check actually runs with aB() false. While aB() stays
			// true, the check runs on the first tick after it turns false.
			if (Time.realtimeSinceStartup > this.lastAreaCheckTime + 1f)
			{
				bool ak = false;
				if (!this.aB() && Session.GameContext.D().GetTransferAreas() != null)
				{
					this.lastAreaCheckTime = Time.realtimeSinceStartup;
					foreach (TransferArea al in Session.GameContext.D().GetTransferAreas())
					{
						// Inside means x between a() and b() and z between C() and B(), bounds
						// included; only the first matching area is handled.
						if (al != null && base.L().x >= al.GetMinX() && base.L().x <= al.GetMaxX() && base.L().z >= al.GetMinZ() && base.L().z <= al.GetMaxZ())
						{
							ak = true;
							ushort am = 0;
							// A destination of 0 takes its value from the target map's GetRootMapId() when a
							// cross-map destination exists.
							if (al.GetTargetMapId() == 0)
							{
								if (this.targetMapId != 0)
								{
									MapInfo an = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
									if (an != null)
									{
										am = (ushort)an.GetRootMapId();
									}
								}
							}
							else
							{
								am = (ushort)al.GetTargetMapId();
							}
							if (al.GetTargetMapId() == 0)
							{
								// Acts only on entering, not while standing inside the same area.
								if (al.GetTargetMapId() != this.currentAreaId)
								{
									if (this.targetMapId != 0)
									{
										if (am != 0)
										{
											DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.StartTransfer((uint)Session.GameContext.D().imy(), (uint)am, new DlgWorldMap.TransferFinishEventHandler(this.OnTransferFinished));
											// Pushes the next check ten seconds ahead so the
											// transfer is not restarted while it runs.
											this.lastAreaCheckTime += 10f;
										}
										else
										{
											MapInfo ao = MapInfoManager.Instance().GetMapInfo(this.targetMapId);
											if (ao != null && ao.GetWorldMapPoint() != 0)
											{
												DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.OpenWithPageIndex((uint)ao.GetWorldMapPoint(), ao.GetWorldMapPage());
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
								K.TransferFinishedRequest ap = new K.TransferFinishedRequest();
								ap.MapId = am;
								NetworkManager.a().A().A(ap);
								// With the timer just set to now, adding one second means a player
								// standing in the area resends roughly every two seconds.
								this.lastAreaCheckTime += 1f;
							}
							this.currentAreaId = al.GetTargetMapId();
							break;
						}
					}
				}
				// Leaving all areas resets the tracker, so re-entering an area triggers it again.
				if (!ak)
				{
					this.currentAreaId = -1;
				}
			}
		}
	}
}
