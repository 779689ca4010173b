/*
 * Maintains two id-keyed tables of scene actors: server-driven entities built from per-kind object
 * pools, and standalone spawned ones that are never pooled. Each frame, UpdateAll first runs a
 * throttled visibility pass, then ticks every actor. That pass shows the selection, teammates,
 * NPCs and monsters unconditionally and gives other players and pets only what remains of a
 * configured budget. Targeting has two steps: SelectTarget only sends a request (except clearing),
 * and the selection, its sound handle and the target dialog change when OnTargetChanged handles
 * the server's reply. The other On* handlers decode a server message and update the matching
 * entity, the duel inviter list or a dialog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Game.UI;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Flags
{
	/// <summary>
	/// Single shared registry, reached only through Instance; all state below is per-instance and
	/// is touched without locking, so callers are expected to stay on one thread.
	/// </summary>
	internal sealed class ActorRegistry
	{
		public uint SelectedId
		{
			get
			{
				return this.selectedId;
			}
			set
			{
				this.selectedId = value;
			}
		}

		/// <summary>
		/// Looked up again on every access, so it is null when SelectedId is 0 or when that id has
		/// already been removed from the entity table.
		/// </summary>
		public global::Gameplay.EntityBase SelectedEntity
		{
			get
			{
				return this.GetEntity(this.SelectedId);
			}
		}

		public static ActorRegistry Instance
		{
			get
			{
				return ActorRegistry.instance;
			}
		}

		/// <summary>
		/// The logger is assigned before the instance is built, and the type initializer runs both
		/// before Instance is first read.
		/// </summary>
		static ActorRegistry()
		{
			ActorRegistry.log = log4net.LogManager.GetLogger(typeof(ActorRegistry));
			ActorRegistry.instance = new ActorRegistry();
		}

		private ActorRegistry()
		{
		}

		public static ActorRegistry GetInstance() { return ActorRegistry.instance; }
		public static ActorRegistry Current() { return ActorRegistry.instance; }

		// An entity of the scene other than the local player.
		public global::Gameplay.EntityBase GetEntityByIDExcludePlayer(uint id)
		{
			global::Gameplay.EntityBase entity = this.GetEntity(id);
			return entity == GameContext.GetInstance() ? null : entity;
		}

		public uint GetSelectedId() { return this.SelectedId; }
		public Dictionary<uint, global::Gameplay.EntityBase> GetEntities() { return this.entities; }
		public global::Gameplay.EntityBase GetCurrentTarget() { return this.SelectedEntity; }
		// No entity kind of this registry carries a boss flag, so the target never counts as one (neutral).
		public bool GetIsBoss() { return false; }

		public global::Gameplay.EntityBase FindPlayer(uint id)
		{
			global::Gameplay.EntityBase entity = this.GetEntity(id);
			return entity != null && entity.IsPlayer() ? entity : null;
		}

		public Dictionary<uint, global::Gameplay.EntityBase> GetAllPlayers()
		{
			Dictionary<uint, global::Gameplay.EntityBase> players = new Dictionary<uint, global::Gameplay.EntityBase>();
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				if (pair.Value != null && pair.Value.IsPlayer())
				{
					players.Add(pair.Key, pair.Value);
				}
			}
			return players;
		}

		// Preview models of dialogs: standalone spawned actors under a fixed id.
		public global::Gameplay.EntityBase CreateModel(uint id, int kind, global::Gameplay.EntityBase.ModelLoadCallback callback) { return this.SpawnEntity(id, kind, callback); }
		public void ReleaseModel(uint id) { this.RemoveSpawned(id); }

		public int EntityCount
		{
			get
			{
				return this.entities.Count;
			}
		}

		/// <summary>
		/// Hands out the live table itself; adding or removing through it bypasses RecycleEntity
		/// and the selection reset done by RemoveEntity.
		/// </summary>
		public Dictionary<uint, global::Gameplay.EntityBase> Entities
		{
			get
			{
				return this.entities;
			}
		}

		/// <summary>
		/// Builds a fresh list on each read; an entity whose mask reports player but which is not a
		/// Player instance is skipped by the cast check.
		/// </summary>
		public List<Player> GetPlayers
		{
			get
			{
				List<Player> players = new List<Player>();
				foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
				{
					if (pair.Value != null && pair.Value.IsPlayer())
					{
						Player player = pair.Value as Player;
						if (player != null)
						{
							players.Add(player);
						}
					}
				}
				return players;
			}
		}

		/// <summary>
		/// An entity matches when its type mask shares any bit with kind, so a combined kind
		/// returns the union of those groups in table order.
		/// </summary>
		public List<global::Gameplay.EntityBase> FindByKind(PlayerScope kind)
		{
			List<global::Gameplay.EntityBase> result = new List<global::Gameplay.EntityBase>();
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				if (pair.Value != null && (pair.Value.GetTypeMask() & (int)kind) > 0)
				{
					result.Add(pair.Value);
				}
			}
			return result;
		}

		public void Reset()
		{
		}

		public void ClearEverything()
		{
			this.ClearActive();
			this.ClearSpawned();
		}

		public void OnShutdown()
		{
		}

		/// <summary>
		/// Visibility runs first, so entities hidden or loaded in this pass are ticked in the same
		/// frame; spawned actors never take part in visibility.
		/// </summary>
		public void UpdateAll()
		{
			this.UpdateVisibility();
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				pair.Value.Tick();
			}
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> spawnedPair in this.spawnedEntities)
			{
				spawnedPair.Value.Tick();
			}
		}

		public void RefreshAll()
		{
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				pair.Value.RefreshDisplay();
			}
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> spawnedPair in this.spawnedEntities)
			{
				spawnedPair.Value.RefreshDisplay();
			}
		}

		public void SyncAll()
		{
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				pair.Value.SyncState();
			}
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> spawnedPair in this.spawnedEntities)
			{
				spawnedPair.Value.SyncState();
			}
		}

		/// <summary>
		/// Throttled pass that caps how many other players and pets are drawn, starting from a
		/// count of 1 before any actor is considered. Example with VisiblePlayerCount 20: 1 +
		/// selected 1 + 2 team members + 5 NPCs + 8 monsters = 17, so the first 3 qualifying
		/// players are shown and every later player and pet is hidden.
		/// </summary>
		private void UpdateVisibility()
		{
			// On map id 1000 the pass is skipped entirely, so every actor keeps whatever active
			// state it already had.
			if (global::Session.GameContext.GetInstance().GetMapId() == 1000)
			{
				return;
			}
			// realtimeSinceStartup is not affected by Time.timeScale, so the throttle holds even
			// while game time is paused or scaled.
			float interval = this.updateInterval;
			if (global::Session.GameContext.GetInstance().GetMapId() == 9)
			{
				interval = 5f;
			}
			if (Time.realtimeSinceStartup - this.lastUpdateTime < interval)
			{
				return;
			}
			this.lastUpdateTime = Time.realtimeSinceStartup;
			int visibleCount = 1;
			// The selected entity is always shown and counted, unless it is a monster, an NPC or a
			// team member, which are counted elsewhere.
			if (this.SelectedEntity != null && !this.SelectedEntity.IsMonster() && !this.SelectedEntity.IsNpc() && !global::Gameplay.TeamService.GetInstance().IsMember(this.SelectedId))
			{
				visibleCount++;
				if (this.SelectedEntity.GetGameObject() != null)
				{
					if (!this.SelectedEntity.GetGameObject().active)
					{
						this.SelectedEntity.GetGameObject().SetActive(true);
					}
				}
				else if (!this.SelectedEntity.IsLoading() && !this.SelectedEntity.IsLoadQueued())
				{
					this.SelectedEntity.LoadModel();
				}
				if (!this.SelectedEntity.IsDead())
				{
					this.SelectedEntity.SetNameplateVisible(true);
				}
				this.SelectedEntity.SetHidden(false);
				global::Catalog.SoundManager.GetInstance().SetEntityVisible(this.SelectedId, true);
			}
			// Every team entry adds to the budget, including the one for the local player that the
			// loop below skips.
			visibleCount += global::Gameplay.TeamService.GetInstance().GetMemberCount();
			for (int i = 0; i < global::Gameplay.TeamService.GetInstance().GetMemberCount(); i++)
			{
				global::f.FriendEntry member = global::Gameplay.TeamService.GetInstance().GetMember(i);
				if (member != null && member.PlayerId != GameContext.GetInstance().GetId())
				{
					global::Gameplay.EntityBase teammate = this.GetEntity(member.PlayerId);
					if (teammate != null)
					{
						if (teammate.GetGameObject() != null)
						{
							if (!teammate.GetGameObject().active)
							{
								teammate.GetGameObject().SetActive(true);
							}
						}
						else if (!teammate.IsLoading() && !teammate.IsLoadQueued())
						{
							teammate.LoadModel();
						}
						teammate.SetHidden(false);
						if (!teammate.IsDead())
						{
							teammate.SetNameplateVisible(true);
						}
						global::Catalog.SoundManager.GetInstance().SetEntityVisible(teammate.GetId(), true);
					}
				}
			}
			List<global::Gameplay.EntityBase> npcs = this.FindByKind(PlayerScope.Npc);
			visibleCount += npcs.Count;
			List<global::Gameplay.EntityBase> monsters = this.FindByKind(PlayerScope.Monster);
			visibleCount += monsters.Count;
			List<global::Gameplay.EntityBase> players = this.FindByKind(PlayerScope.Player);
			// The log threshold is checked before any players or pets are counted, so only fixed
			// categories can trigger it. On the first pass after a map change the map is stored
			// and the peak reset to 0 without logging; on the same map, a count of 31 against a
			// peak of 0 logs and raises the peak to 31, so the next log needs more than 61.
			if (global::Session.GameContext.GetInstance().GetMapId() == this.lastMapId)
			{
				if (visibleCount > this.peakVisibleCount + 30)
				{
					this.peakVisibleCount = visibleCount;
					ActorRegistry.log.ErrorFormat(global::Localization.StringTable.GetString1626(), new object[]
					{
						this.lastMapId,
						visibleCount,
						npcs.Count,
						monsters.Count,
						players.Count
					});
				}
			}
			else
			{
				this.lastMapId = global::Session.GameContext.GetInstance().GetMapId();
				this.peakVisibleCount = 0;
			}
			foreach (global::Gameplay.EntityBase player in players)
			{
				// The local player, team members and the selected entity were already handled
				// above, so they neither take a slot here nor get hidden.
				if (player != null && !player.IsLocalPlayer() && !global::Gameplay.TeamService.GetInstance().IsMember(player.GetId()) && player.GetId() != this.SelectedId)
				{
					// While ClientState reports active, entries that also report as monsters are
					// left exactly as they are.
					if (!global::Platform.ClientState.GetInstance().GetActive() || !player.IsMonster())
					{
						// Living players get a nameplate even when their model is hidden for
						// budget reasons.
						if (!player.IsDead())
						{
							player.SetNameplateVisible(true);
						}
						// The budget is taken in table order, so which players get the remaining
						// slots depends on dictionary enumeration order; UnvisiblePlayer hides
						// them all regardless of the count.
						if (visibleCount < Game.UserConfig.Instance.VisiblePlayerCount && !Game.UserConfig.Instance.UnvisiblePlayer)
						{
							visibleCount++;
							if (player.GetGameObject() != null)
							{
								if (!player.GetGameObject().active)
								{
									player.GetGameObject().SetActive(true);
								}
							}
							else if (!player.IsLoading() && !player.IsLoadQueued())
							{
								player.LoadModel();
							}
							player.SetHidden(false);
							global::Catalog.SoundManager.GetInstance().SetEntityVisible(player.GetId(), true);
						}
						else
						{
							// Over budget, the GameObject is deactivated but not released, so it
							// can be shown again later without reloading.
							if (player.GetGameObject() != null && player.GetGameObject().active)
							{
								player.GetGameObject().SetActive(false);
							}
							player.SetHidden(true);
							global::Catalog.SoundManager.GetInstance().SetEntityVisible(player.GetId(), false);
						}
					}
				}
			}
			// The currently selected pet from PetManager is always loaded and always takes one
			// slot, ahead of other pets.
			Pet selectedPet = global::App.Tiles.PetManager.Instance().SelectedPetItem();
			if (selectedPet != null)
			{
				if (selectedPet.GetGameObject() == null && !selectedPet.IsLoading() && !selectedPet.IsLoadQueued())
				{
					selectedPet.LoadModel();
				}
				if (selectedPet.GetGameObject() != null && !selectedPet.GetGameObject().active)
				{
					selectedPet.GetGameObject().SetActive(true);
				}
				selectedPet.SetHidden(false);
				global::Catalog.SoundManager.GetInstance().SetEntityVisible(selectedPet.GetId(), true);
				visibleCount++;
			}
			// Pets only get slots left after the player loop, so with a full budget every other
			// pet is hidden.
			List<global::Gameplay.EntityBase> pets = this.FindByKind(PlayerScope.Pet);
			foreach (global::Gameplay.EntityBase pet in pets)
			{
				if (pet != null && pet.GetId() != this.SelectedId)
				{
					if (selectedPet == null || selectedPet.GetId() != pet.GetId())
					{
						if (!pet.IsDead())
						{
							pet.SetNameplateVisible(true);
						}
						if (visibleCount < Game.UserConfig.Instance.VisiblePlayerCount && !Game.UserConfig.Instance.UnvisiblePlayer)
						{
							visibleCount++;
							if (pet.GetGameObject() != null)
							{
								if (!pet.GetGameObject().active)
								{
									pet.GetGameObject().SetActive(true);
								}
							}
							else if (!pet.IsLoading() && !pet.IsLoadQueued())
							{
								pet.LoadModel();
							}
							pet.SetHidden(false);
							global::Catalog.SoundManager.GetInstance().SetEntityVisible(pet.GetId(), true);
						}
						else
						{
							if (pet.GetGameObject() != null && pet.GetGameObject().active)
							{
								pet.GetGameObject().SetActive(false);
							}
							pet.SetHidden(true);
							global::Catalog.SoundManager.GetInstance().SetEntityVisible(pet.GetId(), false);
						}
					}
				}
			}
		}

		public global::Gameplay.EntityBase SpawnEntity(uint id, int kind)
		{
			return this.SpawnEntity(id, kind, null);
		}

		/// <summary>
		/// Standalone actors live in their own table at the origin and are never pooled or
		/// visibility-managed. An existing spawned id is returned unchanged and the callback is
		/// ignored. Bits are tested in the order 2, 4, 8, 16, 32, so kind 34 yields a plain Player
		/// with mask 2. A kind with none of these bits returns null and adds nothing.
		/// </summary>
		public global::Gameplay.EntityBase SpawnEntity(uint id, int kind, global::Gameplay.EntityBase.ModelLoadCallback callback)
		{
			global::Gameplay.EntityBase entity = this.GetSpawned(id);
			if (entity != null)
			{
				return entity;
			}
			if ((2 & kind) != 0)
			{
				entity = new Player();
				entity.SetTypeMask(2);
			}
			else if ((4 & kind) != 0)
			{
				entity = new global::Gameplay.NpcEntity();
				entity.SetTypeMask(4);
			}
			else if ((8 & kind) != 0)
			{
				entity = new Monster();
				entity.SetTypeMask(8);
			}
			else if ((16 & kind) != 0)
			{
				entity = new Pet();
				entity.SetTypeMask(16);
			}
			else if ((32 & kind) != 0)
			{
				entity = new ProxyPlayer();
				entity.SetTypeMask(32);
				// Proxies also carry the player bit (mask 34), so IsPlayer and player-scoped
				// searches include them.
				entity.SetTypeMask(entity.GetTypeMask() | 2);
			}
			if (entity != null)
			{
				this.spawnedEntities.Add(id, entity);
				entity.SetId(id);
				entity.LoadModel();
				entity.SetPosition(Vector3.zero);
				entity.SetStandalone(true);
				entity.SetModelLoadCallback(callback);
			}
			return entity;
		}

		/// <summary>
		/// Returns the existing entry for an already known id without changing its kind. Here bit
		/// 32 is tested before bit 2, so kind 34 yields a ProxyPlayer, unlike SpawnEntity. Kind 1
		/// reuses the GameContext singleton with mask 3 and resets its name, faction, combat flag
		/// and SortOrder, so it counts as both local player and player.
		/// </summary>
		public global::Gameplay.EntityBase CreateEntity(uint id, int kind)
		{
			global::Gameplay.EntityBase entity = this.GetEntity(id);
			if (entity != null)
			{
				return entity;
			}
			if ((1 & kind) != 0)
			{
				entity = GameContext.GetInstance();
				entity.SetTypeMask(3);
				GameContext.GetInstance().SetDisplayName(string.Empty);
				((Player)GameContext.GetInstance()).SetSortOrder(0u);
				GameContext.GetInstance().SetFactionId(0u);
				GameContext.GetInstance().SetInCombat(false);
			}
			else if ((32 & kind) != 0)
			{
				entity = new ProxyPlayer();
				entity.SetTypeMask(32);
				entity.SetTypeMask(entity.GetTypeMask() | 2);
			}
			else if ((2 & kind) != 0)
			{
				entity = this.playerPool.Rent();
				entity.SetTypeMask(2);
				// Other players are hostile exactly when the local GetSortOrder flag is false.
				entity.SetHostile(!GameContext.GetInstance().GetSortOrder());
			}
			else if ((4 & kind) != 0)
			{
				entity = this.npcPool.Rent();
				entity.SetTypeMask(4);
			}
			else if ((8 & kind) != 0)
			{
				entity = this.monsterPool.Rent();
				entity.SetTypeMask(8);
			}
			else if ((16 & kind) != 0)
			{
				entity = this.petPool.Rent();
				entity.SetTypeMask(16);
			}
			if (entity != null)
			{
				// The entry is stored before the load check, so the count compared below already
				// includes this entity.
				this.entities[id] = entity;
				entity.SetId(id);
				if (!global::Platform.ClientState.GetInstance().GetActive() || !entity.IsMonster())
				{
					// Non-player, non-pet entities, the local player and ids up to 6 always load
					// at once. Other players and pets load only while the table holds no more than
					// VisiblePlayerCount entries, e.g. with a limit of 15 the sixteenth such
					// entity stays unloaded until UpdateVisibility grants it a slot.
					if (!entity.IsPlayer() && !entity.IsPet() || entity.IsLocalPlayer() || entity.GetId() <= 6u || (this.entities.Count <= Game.UserConfig.Instance.VisiblePlayerCount && !Game.UserConfig.Instance.UnvisiblePlayer))
					{
						entity.LoadModel();
					}
				}
				if (GameContext.GetInstance().IsFriendly(entity))
				{
					entity.SetNameColor(Color.green);
				}
			}
			return entity;
		}

		/// <summary>
		/// Masks 1 and 32 are tested first, so the local player (3) and proxies (34) are released
		/// instead of being put into the player pool. When Return reports false, the entity is
		/// released rather than reset.
		/// </summary>
		private void RecycleEntity(global::Gameplay.EntityBase entity)
		{
			bool returned = false;
			if ((1 & entity.GetTypeMask()) != 0)
			{
				returned = false;
			}
			else if ((32 & entity.GetTypeMask()) != 0)
			{
				returned = false;
			}
			else if ((2 & entity.GetTypeMask()) != 0)
			{
				returned = this.playerPool.Return((Player)entity);
			}
			else if ((4 & entity.GetTypeMask()) != 0)
			{
				returned = this.npcPool.Return((global::Gameplay.NpcEntity)entity);
			}
			else if ((8 & entity.GetTypeMask()) != 0)
			{
				returned = this.monsterPool.Return((Monster)entity);
			}
			else if ((16 & entity.GetTypeMask()) != 0)
			{
				returned = this.petPool.Return((Pet)entity);
			}
			else
			{
				returned = false;
			}
			if (returned)
			{
				entity.Reset();
			}
			else
			{
				entity.Release();
			}
		}

		/// <summary>
		/// The entity is recycled before its id is dropped; if it was selected, SelectTarget(0)
		/// also tells the server and clears the target UI.
		/// </summary>
		public void RemoveEntity(uint id)
		{
			global::Gameplay.EntityBase entity = this.GetEntity(id);
			if (entity != null)
			{
				this.RecycleEntity(entity);
			}
			this.entities.Remove(id);
			if (this.SelectedId == id)
			{
				this.SelectTarget(0u);
			}
		}

		public void RemoveSpawned(uint id)
		{
			global::Gameplay.EntityBase entity = this.GetSpawned(id);
			if (entity != null)
			{
				entity.Release();
			}
			this.spawnedEntities.Remove(id);
		}

		/// <summary>
		/// Recycling does not change the table, so enumerating it while recycling is allowed; the
		/// table is emptied only afterwards.
		/// </summary>
		public void ClearActive()
		{
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				this.RecycleEntity(pair.Value);
			}
			this.entities.Clear();
		}

		public void ClearSpawned()
		{
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.spawnedEntities)
			{
				pair.Value.Release();
			}
			this.spawnedEntities.Clear();
		}

		/// <summary>
		/// Recycles every non-local entity, then re-adds GameContext under its current id. With id
		/// 0 the table is left empty.
		/// </summary>
		public void ResetToLocalPlayer()
		{
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				global::Gameplay.EntityBase value = pair.Value;
				if (value != null && !value.IsLocalPlayer())
				{
					this.RecycleEntity(value);
				}
			}
			this.entities.Clear();
			if (GameContext.GetInstance().GetId() != 0u)
			{
				this.entities.Add(GameContext.GetInstance().GetId(), GameContext.GetInstance());
			}
		}

		public global::Gameplay.EntityBase GetEntity(uint id)
		{
			global::Gameplay.EntityBase result = null;
			if (this.entities.TryGetValue(id, out result))
			{
				return result;
			}
			return null;
		}

		public global::Gameplay.EntityBase GetSpawned(uint id)
		{
			global::Gameplay.EntityBase result = null;
			if (this.spawnedEntities.TryGetValue(id, out result))
			{
				return result;
			}
			return null;
		}

		/// <summary>
		/// Also matches the mount object, so clicking a rider's mount resolves to the rider.
		/// </summary>
		public global::Gameplay.EntityBase FindByGameObject(GameObject gameObject)
		{
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				if (pair.Value != null)
				{
					if (gameObject == pair.Value.GetGameObject() || gameObject == pair.Value.GetMountObject())
					{
						return pair.Value;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first match in dictionary order, not the nearest one; configId 0 always
		/// yields null.
		/// </summary>
		public Monster FindSummonByKind(int configId)
		{
			if (configId == 0)
			{
				return null;
			}
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				global::Gameplay.EntityBase value = pair.Value;
				if (value.GetConfigId() == configId && value.IsMonster())
				{
					return value as Monster;
				}
			}
			return null;
		}

		/// <summary>
		/// Picks the living NPC with this config id closest to the local player on the ground plane
		/// (x and z only, height ignored), within a radius of 100.
		/// </summary>
		public global::Gameplay.NpcEntity FindNearestMonster(int configId)
		{
			if (configId == 0)
			{
				return null;
			}
			float nearestDistance = 100f;
			global::Gameplay.EntityBase nearest = null;
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				if (pair.Value != null && pair.Value.GetConfigId() == configId && pair.Value.IsNpc() && !pair.Value.IsDead())
				{
					float distance = Vector2.Distance(new Vector2(GameContext.GetInstance().GetPosition().x, GameContext.GetInstance().GetPosition().z), new Vector2(pair.Value.GetPosition().x, pair.Value.GetPosition().z));
					if (distance < nearestDistance)
					{
						nearestDistance = distance;
						nearest = pair.Value;
					}
				}
			}
			return nearest as global::Gameplay.NpcEntity;
		}

		public void CreateLocalPlayer(uint id)
		{
			this.CreateEntity(id, 1);
		}

		/// <summary>
		/// Sorts higher severity first, then lower level, then lower id. Example: severities 2 and
		/// 1 order the severity 2 player first; at equal severity, levels 30 and 40 order the level
		/// 30 player first. A null entry sorts before any player.
		/// </summary>
		private int ComparePlayers(Player left, Player right)
		{
			if (left == right)
			{
				return 0;
			}
			if (left == null)
			{
				return -1;
			}
			if (right == null)
			{
				return 1;
			}
			if (left.GetSeverity() == right.GetSeverity())
			{
				if (left.GetLevel() == right.GetLevel())
				{
					return left.GetId().CompareTo(right.GetId());
				}
				return left.GetLevel().CompareTo(right.GetLevel());
			}
			else
			{
				return right.GetSeverity().CompareTo(left.GetSeverity());
			}
		}

		public bool IsPriority(uint id)
		{
			foreach (uint targetId in this.pkTargets)
			{
				if (targetId == id)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Only known, living players are accepted. The scan prunes ids whose entity is gone, so a
		/// stale entry frees a slot, e.g. four entries with one stale drop to three and the new id
		/// fits. An id already present returns before later entries are pruned. Past MaxPkTargets
		/// the id is silently dropped.
		/// </summary>
		public void AddPkTarget(uint id)
		{
			global::Gameplay.EntityBase entity = this.GetEntity(id);
			if (entity == null || !entity.IsPlayer() || entity.IsDead())
			{
				return;
			}
			for (int i = 0; i < this.pkTargets.Count; i++)
			{
				if (this.pkTargets[i] == id)
				{
					return;
				}
				if (this.GetEntity(this.pkTargets[i]) == null)
				{
					this.pkTargets.RemoveAt(i--);
				}
			}
			if (this.pkTargets.Count >= MaxPkTargets)
			{
				return;
			}
			this.pkTargets.Add(id);
			DlgBase<DlgPKList, DlgPKListBehaviour>.singleton.RefreshList(false);
		}

		/// <summary>
		/// Rules apply in order: dead, untargetable, local or friendly entities are rejected; NPCs
		/// defer to IsSelectable. Players need a map with non-zero PK mode and are rejected when
		/// they are in the own guild during a guild battle, below level 10, on the team, or at
		/// severity 0 while the local GetSortOrder flag is set. Pets are valid only when another
		/// player owns them and that owner passes these same player rules.
		/// </summary>
		public bool IsValidTarget(global::Gameplay.EntityBase entity)
		{
			if (entity == null)
			{
				return false;
			}
			if (entity.IsDead())
			{
				return false;
			}
			if (entity.GetStates() != null && entity.GetStates().Contains(global::Gameplay2.StateType.Untargetable))
			{
				return false;
			}
			if (entity.IsLocalPlayer())
			{
				return false;
			}
			if (GameContext.GetInstance().IsFriendly(entity))
			{
				return false;
			}
			if (entity.IsNpc())
			{
				global::Gameplay.NpcEntity npc = entity as global::Gameplay.NpcEntity;
				return npc != null && npc.IsSelectable();
			}
			if (entity.IsPlayer())
			{
				Player player = entity as Player;
				if (player == null)
				{
					return false;
				}
				global::App.Configuration.MapInfo mapInfo = global::App.Configuration.MapInfoManager.Instance().GetMapInfo(global::Session.GameContext.GetInstance().GetMapId());
				if (mapInfo == null || mapInfo.GetPkMode() == 0)
				{
					return false;
				}
				if (mapInfo.IsGuildBattle() && global::App.Tiles.GuildBattleManager.GetInstance().GetOwnGuildId() != 0u && global::App.Tiles.GuildBattleManager.GetInstance().GetOwnGuildId() == player.GetSortOrder())
				{
					return false;
				}
				if (GameContext.GetInstance().GetSortOrder() && player.GetSeverity() == 0)
				{
					return false;
				}
				if (entity.GetLevel() < 10)
				{
					return false;
				}
				if (global::Gameplay.TeamService.GetInstance().IsMember(entity.GetId()))
				{
					return false;
				}
			}
			else
			{
				if (!entity.IsPet())
				{
					return false;
				}
				Pet pet = entity as Pet;
				if (pet != null && pet.GetOwnerId() == GameContext.GetInstance().GetId())
				{
					return false;
				}
				global::Gameplay.EntityBase owner = this.GetEntity(pet.GetOwnerId());
				Player ownerPlayer = owner as Player;
				if (ownerPlayer == null)
				{
					return false;
				}
				if (!this.IsValidTarget(ownerPlayer))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns ids in priority order: living duel inviters, then stored PK targets, then other
		/// valid players sorted by ComparePlayers. Dead or vanished ids are pruned from both lists
		/// as a side effect. On a map without PK mode the list is empty and nothing is pruned.
		/// </summary>
		public List<uint> GetTargetCandidates()
		{
			List<uint> candidates = new List<uint>();
			global::App.Configuration.MapInfo mapInfo = global::App.Configuration.MapInfoManager.Instance().GetMapInfo(global::Session.GameContext.GetInstance().GetMapId());
			if (mapInfo == null || mapInfo.GetPkMode() == 0)
			{
				return candidates;
			}
			for (int i = 0; i < this.pkTargets.Count; i++)
			{
				global::Gameplay.EntityBase pkTarget = this.GetEntity(this.pkTargets[i]);
				if (pkTarget == null || pkTarget.IsDead())
				{
					this.pkTargets.RemoveAt(i--);
				}
			}
			List<Player> nearbyPlayers = new List<Player>();
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				if (pair.Value != null)
				{
					if (pair.Value.IsPlayer() && !pair.Value.IsDead() && GameContext.GetInstance().GetId() != pair.Value.GetId())
					{
						Player player = pair.Value as Player;
						// Stored PK targets are excluded here, so they are not listed a second
						// time among the nearby players.
						if (player != null && !this.IsPriority(player.GetId()) && this.IsValidTarget(player))
						{
							nearbyPlayers.Add(player);
						}
					}
				}
			}
			nearbyPlayers.Sort(new Comparison<Player>(this.ComparePlayers));
			for (int j = 0; j < this.pkInviters.Count; j++)
			{
				global::Gameplay.EntityBase inviter = this.GetEntity(this.pkInviters[j]);
				if (inviter != null && !inviter.IsDead())
				{
					candidates.Add(inviter.GetId());
				}
				else
				{
					this.pkInviters.RemoveAt(j);
					j--;
				}
			}
			for (int k = 0; k < this.pkTargets.Count; k++)
			{
				if (!candidates.Contains(this.pkTargets[k]))
				{
					candidates.Add(this.pkTargets[k]);
				}
			}
			foreach (Player player in nearbyPlayers)
			{
				if (player != null && !candidates.Contains(player.GetId()))
				{
					candidates.Add(player.GetId());
				}
			}
			return candidates;
		}

		/// <summary>
		/// With no selection, picks the nearest valid candidate within range. Otherwise, picks the
		/// nearest valid one other than the current selection, falling back to the selection
		/// itself. Candidates are NPCs when the local GetSortOrder flag is set and players
		/// otherwise. The returned entity is only requested: SelectedId changes later, in
		/// OnTargetChanged.
		/// </summary>
		public global::Gameplay.EntityBase FindNextTarget(float range)
		{
			global::Gameplay.EntityBase target = null;
			if (this.SelectedEntity == null)
			{
				float nearestDistance = range;
				Vector2 ownPosition = new Vector2(GameContext.GetInstance().GetPosition().x, GameContext.GetInstance().GetPosition().z);
				foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
				{
					if (pair.Value != null)
					{
						if ((GameContext.GetInstance().GetSortOrder() ? pair.Value.IsNpc() : pair.Value.IsPlayer()) && this.IsValidTarget(pair.Value))
						{
							Vector2 position = new Vector2(pair.Value.GetPosition().x, pair.Value.GetPosition().z);
							float distance = Vector2.Distance(ownPosition, position);
							if (distance < nearestDistance)
							{
								target = pair.Value;
								nearestDistance = distance;
							}
						}
					}
				}
			}
			else
			{
				target = this.SelectedEntity;
				float nearestDistance = range;
				foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
				{
					if (pair.Value != null && pair.Value.GetId() != this.SelectedEntity.GetId())
					{
						if ((GameContext.GetInstance().GetSortOrder() ? pair.Value.IsNpc() : pair.Value.IsPlayer()) && this.IsValidTarget(pair.Value))
						{
							float distance = Vector2.Distance(new Vector2(pair.Value.GetPosition().x, pair.Value.GetPosition().z), new Vector2(GameContext.GetInstance().GetPosition().x, GameContext.GetInstance().GetPosition().z));
							if (distance < nearestDistance)
							{
								nearestDistance = distance;
								target = pair.Value;
							}
						}
					}
				}
			}
			if (target != null && target.GetId() != this.SelectedId)
			{
				this.SelectTarget(target.GetId());
			}
			return target;
		}

		/// <summary>
		/// Considers every monster within 128 units on the ground plane, without applying
		/// IsValidTarget, and requests the nearest one as the selection.
		/// </summary>
		public global::Gameplay.EntityBase FindNearestTarget()
		{
			global::Gameplay.EntityBase result = null;
			float nearestDistance = 128f;
			Vector2 ownPosition = new Vector2(GameContext.GetInstance().GetPosition().x, GameContext.GetInstance().GetPosition().z);
			foreach (KeyValuePair<uint, global::Gameplay.EntityBase> pair in this.entities)
			{
				if (pair.Value != null && pair.Value.IsMonster())
				{
					Monster monster = pair.Value as Monster;
					if (monster != null)
					{
						Vector2 position = new Vector2(pair.Value.GetPosition().x, pair.Value.GetPosition().z);
						float distance = Vector2.Distance(ownPosition, position);
						if (distance < nearestDistance)
						{
							result = pair.Value;
							nearestDistance = distance;
						}
					}
				}
			}
			if (result != null && result.GetId() != this.SelectedId)
			{
				this.SelectTarget(result.GetId());
			}
			return result;
		}

		/// <summary>
		/// A non-zero id is only sent to the server, and the local selection waits for
		/// OnTargetChanged. Zero is also applied at once: the selection, its target sound and the
		/// target dialog are cleared.
		/// </summary>
		public void SelectTarget(uint targetId)
		{
			K.SelectTargetRequest request = new K.SelectTargetRequest();
			request.TargetId = targetId;
			NetworkManager.GetInstance().GetConnection().Send(request);
			if (targetId == 0u)
			{
				this.SelectedId = 0u;
				if (this.targetEffectHandle != global::Catalog.SoundManager.GetInvalidId())
				{
					global::Catalog.SoundManager.GetInstance().Stop(this.targetEffectHandle);
					this.targetEffectHandle = global::Catalog.SoundManager.GetInvalidId();
				}
				DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.Instance.SetVisible(false);
			}
		}

		/// <summary>
		/// Applies the server's chosen target. A known new target replaces the previous sound
		/// handle, with the sound id depending on whether it is an NPC. An id missing from the
		/// table, including 0, goes through SelectTarget(0), which also sends a request.
		/// </summary>
		public void OnTargetChanged(EquipSoulData message)
		{
			K.TargetChangedNotify notify = new K.TargetChangedNotify();
			notify.Decode(message);
			if (this.SelectedId != notify.TargetId)
			{
				global::Gameplay.EntityBase target = this.GetEntity(notify.TargetId);
				if (target != null)
				{
					if (this.targetEffectHandle != global::Catalog.SoundManager.GetInvalidId())
					{
						global::Catalog.SoundManager.GetInstance().Stop(this.targetEffectHandle);
						this.targetEffectHandle = global::Catalog.SoundManager.GetInvalidId();
					}
					if (target.IsNpc())
					{
						this.targetEffectHandle = global::Catalog.SoundManager.GetInstance().Play(10003, target.GetId(), 0u);
					}
					else
					{
						this.targetEffectHandle = global::Catalog.SoundManager.GetInstance().Play(10002, target.GetId(), 0u);
					}
					this.SelectedId = notify.TargetId;
					DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.Instance.SetVisible(true);
					if (notify.ShowEffect == 1)
					{
						global::Catalog.ActivationCommand command = new global::Catalog.ActivationCommand();
						target.ApplyEffect(command);
						target.SetEffectActive(true);
					}
				}
				else
				{
					this.SelectTarget(0u);
				}
			}
			// The function dialog is closed whenever the id it reports no longer matches the
			// current selection, including after the selection was unchanged.
			if (DlgBase<DlgTargetFunction, DlgTargetFunctionBehaviour>.singleton.IsVisible() && DlgBase<DlgTargetFunction, DlgTargetFunctionBehaviour>.singleton.ShowDpad() != this.SelectedId)
			{
				DlgBase<DlgTargetFunction, DlgTargetFunctionBehaviour>.singleton.SetVisible(false);
			}
			DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.Instance.RefreshTarget();
		}

		/// <summary>
		/// Plays the activation effect on the entity and clears the selection if needed; the entity
		/// stays in the table until RemoveEntity is called.
		/// </summary>
		public void OnEntityRemoved(EquipSoulData message)
		{
			global::Payloads.EntityRemovedNotify notify = new global::Payloads.EntityRemovedNotify();
			notify.Decode(message);
			global::Gameplay.EntityBase entity = this.GetEntity(notify.EntityId);
			if (entity != null)
			{
				global::Catalog.ActivationCommand command = new global::Catalog.ActivationCommand();
				entity.ApplyEffect(command);
				entity.SetEffectActive(true);
				if (entity.GetId() == this.SelectedId)
				{
					this.SelectTarget(0u);
				}
			}
		}

		public void OnEntityHidden(EquipSoulData message)
		{
			global::Payloads.EntityHiddenNotify notify = new global::Payloads.EntityHiddenNotify();
			notify.Decode(message);
			global::Gameplay.EntityBase entity = this.GetEntity(notify.EntityId);
			if (entity != null)
			{
				// Unity's overloaded equality treats a destroyed GameObject as null, so a model
				// destroyed earlier is also reloaded here.
				if (null == entity.GetGameObject())
				{
					entity.LoadModel(true);
				}
				global::Catalog.FallbackCommand command = new global::Catalog.FallbackCommand();
				entity.ApplyEffect(command);
				entity.SetEffectActive(false);
				DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.UpdateHeadInfo(entity);
			}
		}

		public void OnReviveRequest(EquipSoulData message)
		{
			if (message == null)
			{
				return;
			}
			global::Payloads.ReviveRequestNotify notify = new global::Payloads.ReviveRequestNotify();
			notify.Decode(message);
			DlgBase<DlgRevive, DlgReviveBehaviour>.singleton.SetReviveData(notify);
		}

		/// <summary>
		/// Severity is set only on Player instances; the level is applied only when the message
		/// concerns the local player's id.
		/// </summary>
		public void OnStateChanged(EquipSoulData message)
		{
			if (message == null)
			{
				return;
			}
			global::Payloads.StateChangeNotify notify = new global::Payloads.StateChangeNotify();
			notify.Decode(message);
			global::Gameplay.EntityBase entity = this.GetEntity(notify.EntityId);
			Player player = entity as Player;
			if (player != null)
			{
				player.SetSeverity((global::Gameplay2.Severity)notify.State);
			}
			if (notify.EntityId == GameContext.GetInstance().GetId())
			{
				GameContext.GetInstance().SetLevel((int)notify.Level);
			}
		}

		public void OnFlyTextReceived(EquipSoulData message)
		{
			if (message == null)
			{
				return;
			}
			global::Payloads.FlyTextNotify notify = new global::Payloads.FlyTextNotify();
			notify.Decode(message);
			global::Gameplay.EntityBase entity = this.GetEntity(notify.EntityId);
			if (entity != null)
			{
				// A positive value shows as damage; zero and negative values show as healing.
				// Example: -250 displays "250" as a cure. The new HP from the message is applied
				// after the text.
				DlgFlyText.enumFlyTextType flyTextType = (notify.Value > 0) ? DlgFlyText.enumFlyTextType.Damage : DlgFlyText.enumFlyTextType.Cure;
				int amount = Math.Abs(notify.Value);
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowFlyTextOfType(amount.ToString(), entity, flyTextType);
				entity.SetHp(notify.Hp);
				DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.UpdateHeadInfo(entity);
			}
		}

		public void OnHeadInfoUpdated(EquipSoulData message)
		{
			if (message == null)
			{
				return;
			}
			global::Payloads.HeadInfoNotify notify = new global::Payloads.HeadInfoNotify();
			notify.Decode(message);
			global::Gameplay.EntityBase entity = this.GetEntity(notify.EntityId);
			if (entity != null)
			{
				entity.SetHp((int)notify.Hp);
				DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.UpdateHeadInfo(entity);
			}
		}

		/// <summary>
		/// Only NPC entities are affected; for any other id the message is decoded and ignored.
		/// </summary>
		public void OnSetVisible(EquipSoulData message)
		{
			if (message == null)
			{
				return;
			}
			K.ShowAttackNotify notify = new K.ShowAttackNotify();
			notify.Decode(message);
			global::Gameplay.NpcEntity npc = this.GetEntity(notify.EntityId) as global::Gameplay.NpcEntity;
			if (npc != null)
			{
				npc.IsHighlighted(true);
			}
		}

		/// <summary>
		/// Inviters are kept once each, in arrival order, which is the order GetTargetCandidates
		/// lists them first.
		/// </summary>
		public void OnPkInvite(EquipSoulData message)
		{
			if (message == null)
			{
				return;
			}
			K.PkInviteNotify notify = new K.PkInviteNotify();
			notify.Decode(message);
			foreach (uint inviterId in this.pkInviters)
			{
				if (inviterId == notify.InviterId)
				{
					return;
				}
			}
			this.pkInviters.Add(notify.InviterId);
			DlgBase<DlgPKList, DlgPKListBehaviour>.singleton.RefreshList(false);
		}

		/// <summary>
		/// The name arrives as UTF-8 bytes and is applied only to pets; other entity kinds ignore
		/// the message.
		/// </summary>
		public void OnNameChanged(EquipSoulData message)
		{
			if (message == null)
			{
				return;
			}
			global::App.Messages.NameChangeNotify notify = new global::App.Messages.NameChangeNotify();
			notify.Decode(message);
			Pet pet = this.GetEntity(notify.EntityId) as Pet;
			if (pet != null)
			{
				pet.SetName(Encoding.UTF8.GetString(notify.Name));
				DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.UpdateHeadInfo(pet);
			}
		}

		/// <summary>
		/// Despite the message type, only the NPC's OwnerId is updated; non-NPC ids are ignored.
		/// </summary>
		public void OnValueChanged(EquipSoulData message)
		{
			if (message == null)
			{
				return;
			}
			K.HpChangeNotify notify = new K.HpChangeNotify();
			notify.Decode(message);
			global::Gameplay.NpcEntity npc = this.GetEntity(notify.EntityId) as global::Gameplay.NpcEntity;
			if (npc != null)
			{
				npc.OwnerId(notify.OwnerId);
			}
		}

		/// <summary>
		/// FindNearestTarget may also send a selection request for that monster. The integer
		/// overload of Random.Range excludes its maximum, so each copy lands within -3 to 2 units
		/// of the target on x and z. The copies are plain GameObjects that neither table tracks.
		/// </summary>
		public void SpawnDecoys(int count)
		{
			global::Gameplay.EntityBase target = this.FindNearestTarget();
			if (target == null || target.GetGameObject() == null)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				Vector3 position = new Vector3(target.GetPosition().x + Random.Range(-3, 3), target.GetPosition().y, target.GetPosition().z + Random.Range(-3, 3));
				UnityEngine.Object.Instantiate(target.GetGameObject(), position, Quaternion.identity);
			}
		}

		/// <summary>
		/// Upper bound on stored PK targets enforced by AddPkTarget; duel inviters have no such
		/// limit.
		/// </summary>
		private const int MaxPkTargets = 4;

		private static readonly log4net.ILog log;

		/// <summary>
		/// Server-driven actors keyed by server id, all drawn from the pools or GameContext;
		/// removal goes through RecycleEntity.
		/// </summary>
		private Dictionary<uint, global::Gameplay.EntityBase> entities = new Dictionary<uint, global::Gameplay.EntityBase>();

		/// <summary>
		/// Standalone actors from SpawnEntity, kept apart from the entity table and always released
		/// on removal.
		/// </summary>
		private Dictionary<uint, global::Gameplay.EntityBase> spawnedEntities = new Dictionary<uint, global::Gameplay.EntityBase>();

		/// <summary>
		/// Handle for the sound playing on the current target; GetInvalidId marks that none is
		/// playing.
		/// </summary>
		private int targetEffectHandle = global::Catalog.SoundManager.GetInvalidId();

		/// <summary>
		/// The pools back CreateEntity only, one per kind; RecycleEntity hands entities back to the
		/// pool matching their type mask.
		/// </summary>
		private ObjectPool<Player> playerPool = new ObjectPool<Player>(10);

		private ObjectPool<global::Gameplay.NpcEntity> npcPool = new ObjectPool<global::Gameplay.NpcEntity>(20);

		private ObjectPool<Monster> monsterPool = new ObjectPool<Monster>(10);

		private ObjectPool<Pet> petPool = new ObjectPool<Pet>(10);

		/// <summary>
		/// Ids of players who sent a duel invitation, pruned once they die or leave the table.
		/// </summary>
		private List<uint> pkInviters = new List<uint>();

		/// <summary>
		/// Ids added through AddPkTarget, capped at MaxPkTargets and pruned of vanished or dead
		/// entities.
		/// </summary>
		private List<uint> pkTargets = new List<uint>();

		/// <summary>
		/// Seconds between visibility passes; on map id 9 a fixed 5 seconds is used instead.
		/// </summary>
		public float updateInterval = 1f;

		/// <summary>
		/// realtimeSinceStartup value at the last visibility pass that was not throttled.
		/// </summary>
		private float lastUpdateTime;

		/// <summary>
		/// Map id and peak count used by the visibility log; the peak resets to 0 whenever the map
		/// changes.
		/// </summary>
		private int lastMapId;

		private int peakVisibleCount;

		private static readonly ActorRegistry instance;

		/// <summary>
		/// Set to 0 directly by SelectTarget(0), and to other values only by OnTargetChanged.
		/// </summary>
		private uint selectedId;
	}
}
