/*
 * Keeps the local player's learned skills keyed by skill id, their derived cooldown, cast time and
 * range, and a five-entry table mapping bar slots to skill ids, all in one shared instance. Server
 * notices arrive as EquipSoulData and are read into notify packets. Some rebuild that skill state
 * (full list, single update, removal, slot layout). Others become OrderCommand,
 * StatusReportCommand and MoveCommand objects pushed onto actors. Cast calls pass readiness,
 * target and range checks before a CastSkillRequest is sent, and every change to learned skills or
 * bar entries is followed by recalculation, a slot rebuild and a refresh of open panels.
 */
using System.Collections.Generic;
using App.Configuration;
using App.Gameplay;
using Catalog;
using Codes;
using Flags;
using Gameplay;
using Gameplay2;
using Localization;
using log4net;
using Payloads;
using Session;
using UnityEngine;

namespace App.Tiles
{
	internal class SkillManager
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof (SkillManager));

		/// <summary>
		/// Learned skills keyed by skill id; the same id is stored on each tile as Column(), so
		/// keys and tiles always agree.
		/// </summary>
		private Dictionary<int, TimedTile> skills = new Dictionary<int, TimedTile>();

		/// <summary>
		/// Index is the configured slot minus one and the value is a skill id; RebuildSlots fills
		/// it and Reset zeroes it.
		/// </summary>
		private int[] slots = new int[5];

		private const float TargetSearchRadius = 4f;

		public const int SlotCount = 5;

		public const float ComboCooldown = 8f;

		public const float RangeMargin = 0.3f;

		private const int ComboThreshold = 5;

		public const int HashSeed = 11011;

		/// <summary>
		/// Counts failed casts that found no target, so the hint shows only on the first of every
		/// three.
		/// </summary>
		private int hintCounter;

		private const int HintInterval = 3;

		private int comboCount;

		/// <summary>
		/// Time.time of the last AdvanceCombo; the 8-second combo window is measured from it.
		/// </summary>
		private float lastComboTime;

		/// <summary>
		/// Limits auto-selecting a hostile caster to once per 0.5 seconds.
		/// </summary>
		private float lastPkSelectTime;

		/// <summary>
		/// Time.time when the local player's own skill effect last arrived.
		/// </summary>
		private float progress;

		private const float PkSelectDelay = 0.5f;

		private static readonly SkillManager instance = new SkillManager();

		private SkillManager()
		{
		}

		public static SkillManager Instance()
		{
			return instance;
		}

		// The local player dealt damage: the combo goes on.

		public float Progress()
		{
			return this.progress;
		}

		private void SetProgress(float value)
		{
			this.progress = value;
		}

		public int ComboCount()
		{
			return this.comboCount;
		}

		/// <summary>
		/// Seconds left in the combo window. Example: last combo at 10.0 and now 13.0 gives 3
		/// elapsed, so it returns 5; from 18.0 on it returns 0.
		/// </summary>
		public float RemainingCooldown()
		{
			if (Time.time - this.lastComboTime >= 8f)
			{
				return 0f;
			}
			return 8f - (Time.time - this.lastComboTime);
		}

		/// <summary>
		/// Drops every learned skill and empties all slots; combo count and timer fields are kept.
		/// </summary>
		public void Reset()
		{
			this.skills.Clear();
			this.slots = new int[5];
		}

		/// <summary>
		/// Ticks every learned tile; null entries are skipped.
		/// </summary>
		public void UpdateAll()
		{
			foreach (KeyValuePair<int, TimedTile> current in this.skills)
			{
				if (current.Value != null)
				{
					current.Value.Tick();
				}
			}
		}

		/// <summary>
		/// Yields null when the skill id is not learned.
		/// </summary>
		public TimedTile GetSkill(int nPos)
		{
			TimedTile result = null;
			this.skills.TryGetValue(nPos, out result);
			return result;
		}

		/// <summary>
		/// An index outside the slot table yields null instead of throwing.
		/// </summary>
		// A bar slot is the program's skill bar slot (Game.RoleSkill), as CastSlot casts it.
		public TimedTile GetSkillInSlot(int nIndex)
		{
			if (nIndex < 0 || nIndex >= this.slots.Length)
			{
				return null;
			}
			RoleSkillData skill = Game.RoleSkill.Instance.GetRoleSkillByIndex(nIndex);
			if (skill == null)
			{
				return this.GetSkill(this.slots[nIndex]);
			}
			TimedTile tile = new TimedTile();
			tile.Column(skill.Id);
			tile.Row(skill.Level);
			return tile;
		}

		// A learned skill group as the study screen reads it: id and level from Game.RoleSkill's groups.
		public TimedTile GetSkillByID(int id)
		{
			global::client.protocol.GroupData group = System.Array.Find(Game.RoleSkill.Instance.m_GroupDataArray, g => g.m_btGroupID == id);
			if (group == null || group.m_btlevel == 0)
			{
				return this.GetSkill(id);
			}
			TimedTile tile = new TimedTile();
			tile.Column(id);
			tile.Row(group.m_btlevel);
			return tile;
		}

		public TimedTile GetSkillInfo(int id) { return this.GetSkillByID(id); }

		// Asks the server for the next level of a skill group (level 1 when not yet learned).
		public void StudySkill(ushort id)
		{
			TimedTile tile = this.GetSkillByID(id);
			Game.RoleSkill.Instance.SendMsgLearnSkillGroup((byte)id, (byte)((tile != null ? tile.Row() : 0) + 1));
		}

		/// <summary>
		/// Higher priority wins, then higher level, then the lower skill id; a null side yields the
		/// other. Example: both priority 2, levels 3 and 5, so the level-5 row is returned.
		/// </summary>
		private SkillStat PickBetter(SkillStat jskill1, SkillStat jskill2)
		{
			if (jskill1 == null)
			{
				return jskill2;
			}
			if (jskill2 == null)
			{
				return jskill1;
			}
			if (jskill1.GetPriority() == jskill2.GetPriority())
			{
				if (jskill1.GetLevel() == jskill2.GetLevel())
				{
					if (jskill1.GetSkillId() == jskill2.GetSkillId())
					{
						return jskill1;
					}
					if (jskill1.GetSkillId() >= jskill2.GetSkillId())
					{
						return jskill2;
					}
					return jskill1;
				}
				else
				{
					if (jskill1.GetLevel() <= jskill2.GetLevel())
					{
						return jskill2;
					}
					return jskill1;
				}
			}
			else
			{
				if (jskill1.GetPriority() <= jskill2.GetPriority())
				{
					return jskill2;
				}
				return jskill1;
			}
		}

		/// <summary>
		/// Base values come from config: cooldown in ms becomes seconds in Opacity, cast time in ms
		/// becomes seconds in Cooldown, and range goes to Scale. Stat rows found below may then
		/// override them. A tile without coordinates is left untouched.
		/// </summary>
		private void RecalculateSkill(int nPos)
		{
			TimedTile skill = this.GetSkill(nPos);
			if (skill == null)
			{
				return;
			}
			if (skill.Coordinates() != null)
			{
				skill.Opacity(skill.Coordinates().GetConfig().GetCooldown() * 0.001f);
				skill.Cooldown(skill.Coordinates().GetConfig().GetCastTime() * 0.001f);
				skill.Scale(skill.Coordinates().GetConfig().GetRange());
			}
			else
			{
				return;
			}
			// Without stat rows for this skill id, the config values stand.
			List<SkillStat> list = SkillStatTable.Instance().GetBySkill(nPos);
			if (list == null || list.Count == 0)
			{
				return;
			}
			SkillStat other = null;
			SkillStat other2 = null;
			SkillStat other3 = null;
			SkillBar bar = Flags.GameContext.GetInstance().GetSkillBar();
			// For each skill-bar entry, the matching row has the same skill id and level. Rows
			// with that id but another level are removed from the list so later entries don't
			// consider them, and j-- keeps the index in step after RemoveAt.
			for (int i = 0; i < bar.Count(); i++)
			{
				SkillStat stat = null;
				for (int j = 0; j < list.Count; j++)
				{
					if (bar.GetEntry(i).GetSkillId() == list[j].GetSkillId())
					{
						if (bar.GetEntry(i).GetLevel() == list[j].GetLevel())
						{
							stat = list[j];
						}
						else
						{
							list.RemoveAt(j);
							j--;
						}
					}
				}
				if (stat != null)
				{
					// The value is read at the same index as its kind. Value2 overrides the
					// cooldown, Value3 the cast time and Value4 the range, each using the best row
					// so far via PickBetter. Millisecond values are scaled by 0.001, so 1500
					// becomes 1.5 seconds.
					for (int k = 0; k < stat.GetKinds().Length; k++)
					{
						switch ((Gameplay2.ItemKind)stat.GetKinds()[k])
						{
						case Gameplay2.ItemKind.Value2:
						{
							other2 = this.PickBetter(stat, other2);
							skill.Opacity(other2.GetValues()[k] * 0.001f);
							continue;
						}
						case Gameplay2.ItemKind.Value3:
						{
							other3 = this.PickBetter(stat, other3);
							skill.Cooldown(other3.GetValues()[k] * 0.001f);
							continue;
						}
						case Gameplay2.ItemKind.Value4:
							break;
						default:
							continue;
						}
						// Only the Value4 case reaches here; the other cases continue the loop.
						other = this.PickBetter(stat, other);
						skill.Scale(other.GetValues()[k]);
					}
				}
			}
		}

		/// <summary>
		/// Runs RecalculateSkill for every non-null learned tile.
		/// </summary>
		private void RecalculateAll()
		{
			foreach (KeyValuePair<int, TimedTile> current in this.skills)
			{
				if (current.Value != null)
				{
					this.RecalculateSkill(current.Key);
				}
			}
		}

		/// <summary>
		/// Config slots are 1-based, so slot 3 goes to index 2, and 0 or anything above 5 is
		/// ignored. Slots no skill claims keep their previous id. When two skills claim one slot,
		/// the one enumerated last wins.
		/// </summary>
		private void RebuildSlots()
		{
			foreach (KeyValuePair<int, TimedTile> current in this.skills)
			{
				if (current.Value != null && current.Value.Coordinates() != null)
				{
					int num = current.Value.Coordinates().GetConfig().GetSlot() - 1;
					if (num >= 0 && num < 5)
					{
						this.slots[num] = current.Key;
					}
				}
			}
		}

		/// <summary>
		/// Sets the named skill's remaining cooldown in seconds; unknown skill ids are ignored.
		/// </summary>
		public void ApplyCooldownPacket(EquipSoulData data)
		{
			if (data == null)
			{
				return;
			}
			SkillCooldownNotify packet = new SkillCooldownNotify();
			packet.Read(data);
			TimedTile skill = this.GetSkill((int)packet.SkillId);
			if (skill != null)
			{
				skill.RemainingTime(packet.RemainingMs * 0.001f);
			}
		}

		/// <summary>
		/// Ready means the skill is learned and its remaining time is not above zero.
		/// </summary>
		public bool IsReady(int nPos)
		{
			TimedTile skill = this.GetSkill(nPos);
			return skill != null && !(skill.RemainingTime() > 0f);
		}

		/// <summary>
		/// The blocked state is checked first, then readiness and coordinates. Target type 1 passes
		/// without any target or range check.
		/// </summary>
		private bool CanCastOnEntity(uint dwObjID, int nPos)
		{
			if (Flags.GameContext.GetInstance().IsCastBlocked())
			{
				return false;
			}
			if (!this.IsReady(nPos))
			{
				return false;
			}
			TimedTile skill = this.GetSkill(nPos);
			if (skill == null)
			{
				return false;
			}
			GridCoordinates jskill = skill.Coordinates();
			if (jskill == null)
			{
				return false;
			}
			if (jskill.GetConfig().GetTargetType() == 1)
			{
				return true;
			}
			EntityBase target = ActorRegistry.Instance.GetEntity(dwObjID);
			if (target == null)
			{
				return false;
			}
			// Only horizontal XZ distance counts, and the range is shrunk by the 0.3 margin.
			// Example: range 3 and distance 2.8 gives 2.8 > 2.7, so the target is out of range.
			Vector3 v = Flags.GameContext.GetInstance().GetPosition();
			float num = Vector2.Distance(new Vector2(v.x, v.z), new Vector2(target.GetPosition().x, target.GetPosition().z));
			if (num > skill.Scale() - 0.3f)
			{
				// When out of range, an enabled joystick makes this simply refuse. Otherwise the
				// target and skill id go to SetTarget, and false is still returned, so no request
				// is sent this time.
				if (Game.UI.DlgDynamicBase<Game.UI.DlgJoyStick1Dynamic, Game.UI.IDlgJoyStick1Dynamic>.Instance.Enable)
				{
					return false;
				}
				Flags.GameContext.GetInstance().SetTarget(target.GetId(), jskill.GetConfig().GetId());
				return false;
			}
			else
			{
				return true;
			}
		}

		public bool CastOnEntity(uint dwObjID, int nPos)
		{
			if (!this.CanCastOnEntity(dwObjID, nPos))
			{
				return false;
			}
			// nPos is a skill id here, narrowed to ushort for the Slot field.
			CastSkillRequest msg = new CastSkillRequest();
			msg.TargetId = dwObjID;
			msg.Slot = (ushort)nPos;
			NetworkManager.Instance().GetConnection().Send(msg);
			return true;
		}

		/// <summary>
		/// Only readiness is checked before the ground-targeted request is sent.
		/// </summary>
		public bool CastAtPosition(Vector3 position, int nPos)
		{
			if (!this.IsReady(nPos))
			{
				return false;
			}
			CastSkillRequest msg = new CastSkillRequest();
			msg.X = position.x;
			msg.Z = position.z;
			msg.Slot = (ushort)nPos;
			NetworkManager.Instance().GetConnection().Send(msg);
			return true;
		}

		/// <summary>
		/// Ground skills (type 1) aim ahead of the player. Other skills use the selected target if
		/// it is valid and within 6 units; otherwise the nearest entity within 4 units is used.
		/// </summary>
		public bool CastSkill(int nPos)
		{
			TimedTile skill = this.GetSkill(nPos);
			if (skill == null)
			{
				return false;
			}
			GridCoordinates jskill = skill.Coordinates();
			if (jskill == null)
			{
				return false;
			}
			if (jskill.GetConfig().GetTargetType() == 1)
			{
				// Position is the player position plus normalized forward times range; range 5
				// facing +z from the origin gives (0, 0, 5). Column() is the skill id.
				Vector3 position = Flags.GameContext.GetInstance().GetPosition() + Flags.GameContext.GetInstance().GetGameObject().transform.forward.normalized * skill.Scale();
				return this.CastAtPosition(position, skill.Column());
			}
			EntityBase target = ActorRegistry.Instance.SelectedEntity;
			if (ActorRegistry.Instance.SelectedId == 0u || target == null || !ActorRegistry.Instance.IsValidTarget(target) || Vector2.Distance(new Vector2(Flags.GameContext.GetInstance().GetPosition().x, Flags.GameContext.GetInstance().GetPosition().z), new Vector2(target.GetPosition().x, target.GetPosition().z)) > 6f)
			{
				EntityBase nearest = ActorRegistry.Instance.FindNextTarget(4f);
				if (nearest != null)
				{
					return this.CastOnEntity(nearest.GetId(), nPos);
				}
				if (!Flags.GameContext.GetInstance().GetSortOrder())
				{
					// Trace: counter 0 shows the hint and becomes 1, then 1 becomes 2, then 2
					// becomes 3. The next call resets 3 to 0 and shows the hint again.
					if (this.hintCounter >= 3)
					{
						this.hintCounter = 0;
					}
					int num;
					this.hintCounter = (num = this.hintCounter) + 1;
					if (num == 0)
					{
						Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().Localize(StringTable.GetString952()));
					}
				}
				return false;
			}
			return this.CastOnEntity(ActorRegistry.Instance.SelectedId, nPos);
		}

		/// <summary>
		/// The slot wrappers return false without sending anything when the index is outside the
		/// table. A bar slot is the program's skill bar slot (Game.RoleSkill), cast through its
		/// skill logic.
		/// </summary>
		public bool CastSlot(int nIndex)
		{
			RoleSkillData skill = Game.RoleSkill.Instance.GetRoleSkillByIndex(nIndex);
			if (skill == null || !Game.RoleSkillLogic.Instance.CanAttack(skill.Id))
			{
				return false;
			}
			Game.RoleSkillLogic.Instance.CastSkill(skill.Id, skill.Level);
			return true;
		}

		public bool CastSlotOnEntity(uint dwObjID, int nIndex)
		{
			return nIndex >= 0 && nIndex < this.slots.Length && this.CastOnEntity(dwObjID, this.slots[nIndex]);
		}

		public bool CastSlotAtPosition(Vector3 pos, int nIndex)
		{
			return nIndex >= 0 && nIndex < this.slots.Length && this.CastAtPosition(pos, this.slots[nIndex]);
		}

		/// <summary>
		/// An expired window restarts the count at 1. Example: calls at times 0, 3 and 12 give
		/// counts 1, 2 and then 1.
		/// </summary>
		public void AdvanceCombo()
		{
			if (this.RemainingCooldown() <= 0f)
			{
				this.comboCount = 0;
			}
			this.comboCount++;
			this.lastComboTime = Time.time;
			if (this.comboCount >= 5)
			{
				Game.UI.DlgBase<Game.UI.DlgCombo, DlgComboBehaviour>.singleton.IsVisible();
			}
		}

		/// <summary>
		/// Builds an attack order for the caster, then a status report per hit target carrying
		/// damage, hit flags and the caster's attack value. A skill id and level without
		/// coordinates drops the whole notice.
		/// </summary>
		public void OnSkillEffect(EquipSoulData data)
		{
			SkillUseNotify packet = new SkillUseNotify();
			packet.Read(data);
			GridCoordinates jskill = CoordinateFactory.Instance().Get((int)packet.SkillId, (int)packet.SkillLevel);
			if (jskill == null)
			{
				return;
			}
			OrderCommand order = new OrderCommand();
			order.SetTarget(jskill);
			order.SetMode(OrderCommand.OrderMode.Attack);
			order.SetPosition(new Vector2(packet.X, packet.Z));
			EntityBase caster = ActorRegistry.Instance.GetEntity(packet.CasterId);
			// The attack value is read from the caster's attributes by the skill's attack type; it
			// stays 0 when the caster is unknown.
			float num = 0f;
			if (caster != null)
			{
				num = caster.GetAttributes().GetValue(jskill.GetConfig().GetAttackType());
			}
			// Tick starts at the first hit target and is replaced below when the currently
			// selected target was hit.
			if (packet.Targets.Length > 0)
			{
				order.SetTick(packet.Targets[0].TargetId);
			}
			var targets = packet.Targets;
			for (int i = 0; i < targets.Length; i++)
			{
				var hit = targets[i];
				StatusReportCommand report = new StatusReportCommand();
				report.SetEntityId(packet.CasterId);
				report.SetLevel(hit.Damage);
				report.SetSlot(hit.HitFlags);
				report.SetOwner(jskill);
				report.SetHealth(num);
				EntityBase target = ActorRegistry.Instance.GetEntity(hit.TargetId);
				if (target != null)
				{
					target.PushCommand(report);
					// Move types 3 and 4 push hit targets to the per-hit XZ at the caster's
					// height (the target's own when the caster is unknown); a zero XZ means no move.
					if (jskill.GetConfig().GetMoveType() == 3 || jskill.GetConfig().GetMoveType() == 4)
					{
						if (hit.MoveX != 0f || hit.MoveZ != 0f)
						{
							MoveCommand move = new MoveCommand();
							move.SetMoveState(EffectType.Knockback);
							move.SetPosition(new Vector3(hit.MoveX, (caster != null ? caster : target).GetPosition().y, hit.MoveZ));
							move.SetSpeed(jskill.GetConfig().GetMoveSpeed());
							move.SetTarget(jskill);
							target.PushCommand(move);
						}
					}
					// A hostile skill hitting the local player registers the caster as a PK
					// target. It also selects the caster if nothing is selected and the last such
					// selection is over 0.5 seconds old.
					if (target.IsSelf() && jskill.GetConfig().IsHostile())
					{
						ActorRegistry.Instance.AddPkTarget(packet.CasterId);
						if (ActorRegistry.Instance.SelectedEntity == null && Time.time - this.lastPkSelectTime > 0.5f)
						{
							ActorRegistry.Instance.SelectTarget(packet.CasterId);
							this.lastPkSelectTime = Time.time;
						}
					}
					// The hit flag with value 8 marks the target as hit.
					if ((hit.HitFlags & 8) > 0)
					{
						target.MarkHit(true);
					}
				}
				if (hit.TargetId == ActorRegistry.Instance.SelectedId)
				{
					order.SetTick(hit.TargetId);
				}
			}
			if (caster != null)
			{
				caster.PushCommand(order);
				// Move types 1 and 2 move the caster instead, to the packet's own XZ.
				if (jskill.GetConfig().GetMoveType() == 1 || jskill.GetConfig().GetMoveType() == 2)
				{
					if (packet.MoveX != 0f || packet.MoveZ != 0f)
					{
						MoveCommand move2 = new MoveCommand();
						move2.SetMoveState(EffectType.Knockback);
						move2.SetPosition(new Vector3(packet.MoveX, caster.GetPosition().y, packet.MoveZ));
						move2.SetSpeed(jskill.GetConfig().GetMoveSpeed());
						move2.SetTarget(jskill);
						caster.PushCommand(move2);
					}
				}
				// For the local player's cast, the cooldown restarts at the full value held in
				// Opacity, except for category 4. Progress records the time.
				if (caster.IsSelf())
				{
					TimedTile skill = this.GetSkill(jskill.GetConfig().GetId());
					if (skill != null && jskill.GetConfig().GetCategory() != 4)
					{
						skill.RemainingTime(skill.Opacity());
					}
					this.SetProgress(Time.time);
				}
			}
		}

		/// <summary>
		/// Pushes a stop order with the packet's tick and position to the caster; an unknown caster
		/// is ignored.
		/// </summary>
		public void OnSkillFlyText(EquipSoulData data)
		{
			SkillFlyTextNotify packet = new SkillFlyTextNotify();
			packet.Read(data);
			OrderCommand order = new OrderCommand();
			order.SetTarget(CoordinateFactory.Instance().Get((int)packet.SkillId, (int)packet.SkillLevel));
			order.SetMode(OrderCommand.OrderMode.Stop);
			order.SetTick(packet.Tick);
			order.SetPosition(new Vector2(packet.X, packet.Z));
			EntityBase caster = ActorRegistry.Instance.GetEntity(packet.CasterId);
			if (caster != null)
			{
				caster.PushCommand(order);
			}
		}

		/// <summary>
		/// Pushes a stop order with the packet's tick and no position to the caster.
		/// </summary>
		public void OnSkillIconUpdate(EquipSoulData data)
		{
			if (data == null)
			{
				return;
			}
			SkillIconNotify packet = new SkillIconNotify();
			packet.Read(data);
			OrderCommand order = new OrderCommand();
			order.SetTarget(CoordinateFactory.Instance().Get((int)packet.SkillId, (int)packet.SkillLevel));
			order.SetMode(OrderCommand.OrderMode.Stop);
			order.SetTick(packet.Tick);
			EntityBase caster = ActorRegistry.Instance.GetEntity(packet.CasterId);
			if (caster != null)
			{
				caster.PushCommand(order);
			}
		}

		/// <summary>
		/// Pushes a move-mode order for the skill to the entity; an unknown entity drops the
		/// notice.
		/// </summary>
		public void OnSkillEffectStart(EquipSoulData data)
		{
			if (data == null)
			{
				return;
			}
			SkillEffectStartNotify packet = new SkillEffectStartNotify();
			packet.Read(data);
			OrderCommand order = new OrderCommand();
			EntityBase entity = ActorRegistry.Instance.GetEntity(packet.EntityId);
			if (entity != null)
			{
				order.SetTarget(CoordinateFactory.Instance().Get((int)packet.SkillId, (int)packet.SkillLevel));
				order.SetMode(OrderCommand.OrderMode.Move);
				entity.PushCommand(order);
			}
		}

		public void OnSkillEffectEnd(EquipSoulData data)
		{
			SkillEffectEndNotify packet = new SkillEffectEndNotify();
			packet.Read(data);
			OrderCommand order = new OrderCommand();
			EntityBase entity = ActorRegistry.Instance.GetEntity(packet.EntityId);
			if (entity != null)
			{
				order.SetTarget(CoordinateFactory.Instance().Get((int)packet.SkillId, (int)packet.SkillLevel));
				order.SetMode(OrderCommand.OrderMode.Move);
				entity.PushCommand(order);
			}
		}

		/// <summary>
		/// The error code indexes the failure key table, and out-of-range codes keep the fallback
		/// string. Text is shown only when it lacks the fallback string, so those codes stay
		/// silent.
		/// </summary>
		public void OnSkillFailure(EquipSoulData data)
		{
			SkillFailureNotify packet = new SkillFailureNotify();
			packet.Read(data);
			string text = StringTable.ResourceString317();
			if (packet.ErrorCode < PetConfig.SkillFailureKeys.Length)
			{
				text = TextLocalizer.Instance().Localize(PetConfig.SkillFailureKeys[(int)packet.ErrorCode]);
				SkillManager.Log.InfoFormat(StringTable.GetString953(), PetConfig.SkillFailureKeys[(int)packet.ErrorCode]);
			}
			if (text.IndexOf(StringTable.ResourceString317()) == -1)
			{
				Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(text);
			}
		}

		/// <summary>
		/// Sends the value as given; no local state changes.
		/// </summary>
		public void SendCancelSkill(ushort nPos)
		{
			CancelSkillRequest request = new CancelSkillRequest();
			request.Slot = nPos;
			NetworkManager.Instance().GetConnection().Send(request);
		}

		/// <summary>
		/// Result 0 is success: a known tile takes the new level, and an unknown skill is added
		/// only if config exists for that id and level. A nonzero result inside the key table posts
		/// a chat message; anything else is ignored.
		/// </summary>
		public void OnSkillUpdated(EquipSoulData data)
		{
			if (data == null)
			{
				return;
			}
			SkillUpdateNotify packet = new SkillUpdateNotify();
			packet.Read(data);
			if (packet.Result == 0)
			{
				TimedTile skill;
				if (this.skills.TryGetValue((int)packet.SkillId, out skill))
				{
					if (skill != null)
					{
						skill.Row((int)packet.Level);
					}
				}
				else if (CoordinateFactory.Instance().Get((int)packet.SkillId, (int)packet.Level) != null)
				{
					skill = new TimedTile();
					skill.Column((int)packet.SkillId);
					skill.Row((int)packet.Level);
					this.skills.Add(skill.Column(), skill);
				}
				// After a change, derived values, the slot table and any open panels are
				// refreshed.
				if (skill != null)
				{
					this.RecalculateSkill(skill.Column());
					this.RebuildSlots();
					if (Game.UI.DlgBase<Game.UI.DlgSkillStudy, DlgSkillStudyBehaviour>.singleton.IsVisible())
					{
						Game.UI.DlgBase<Game.UI.DlgSkillStudy, DlgSkillStudyBehaviour>.singleton.Refresh();
					}
					if (Game.UI.DlgDynamicBase<Game.UI.DlgJoyStick2Dynamic, Game.UI.IDlgJoyStick2Dynamic>.Instance.IsVisible())
					{
						Game.UI.DlgDynamicBase<Game.UI.DlgJoyStick2Dynamic, Game.UI.IDlgJoyStick2Dynamic>.Instance.Disable();
					}
					if (Game.UI.DlgBase<Game.UI.DlgFunctionRole, DlgFunctionRoleBehaviour>.singleton.IsVisible())
					{
						Game.UI.DlgBase<Game.UI.DlgFunctionRole, DlgFunctionRoleBehaviour>.singleton.RefreshSkillNum();
					}
				}
			}
			else if (packet.Result < PetConfig.SkillUpdateKeys.Length)
			{
				ChatManager.GetInstance().AddSystemMessage(NetworkManager.Instance().GetText(PetConfig.SkillUpdateKeys[(int)packet.Result]));
			}
		}

		public void OnSkillRemoved(EquipSoulData data)
		{
			if (data == null)
			{
				return;
			}
			SkillRemoveNotify packet = new SkillRemoveNotify();
			packet.Read(data);
			// Unknown skill ids are ignored. Slot entries pointing at the removed id remain, and
			// GetSkillInSlot then returns null for them.
			if (this.skills.ContainsKey((int)packet.SkillId))
			{
				this.skills.Remove((int)packet.SkillId);
				this.RebuildSlots();
				if (Game.UI.DlgBase<Game.UI.DlgSkillStudy, DlgSkillStudyBehaviour>.singleton.IsVisible())
				{
					Game.UI.DlgBase<Game.UI.DlgSkillStudy, DlgSkillStudyBehaviour>.singleton.Refresh();
				}
				if (Game.UI.DlgDynamicBase<Game.UI.DlgJoyStick2Dynamic, Game.UI.IDlgJoyStick2Dynamic>.Instance.IsVisible())
				{
					Game.UI.DlgDynamicBase<Game.UI.DlgJoyStick2Dynamic, Game.UI.IDlgJoyStick2Dynamic>.Instance.Disable();
				}
				if (Game.UI.DlgBase<Game.UI.DlgFunctionRole, DlgFunctionRoleBehaviour>.singleton.IsVisible())
				{
					Game.UI.DlgBase<Game.UI.DlgFunctionRole, DlgFunctionRoleBehaviour>.singleton.RefreshSkillNum();
				}
			}
		}

		/// <summary>
		/// Replaces all learned skills. Null records and entries without coordinates are skipped,
		/// and duplicate ids keep the first record. Remaining ms becomes seconds, so 2500 becomes
		/// 2.5.
		/// </summary>
		public void OnSkillListReceived(EquipSoulData data)
		{
			if (data == null)
			{
				return;
			}
			this.skills.Clear();
			SkillListNotify packet = new SkillListNotify();
			packet.Read(data);
			using (List<SkillRecord>.Enumerator enumerator = packet.Skills.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SkillRecord current = enumerator.Current;
					if (current != null)
					{
						TimedTile skill = new TimedTile();
						skill.Column((int)current.SkillId);
						skill.Row((int)current.Level);
						skill.RemainingTime(current.RemainingMs * 0.001f);
						if (skill.Coordinates() != null && !this.skills.ContainsKey(skill.Column()))
						{
							this.skills.Add(skill.Column(), skill);
						}
					}
				}
			}
			// Recalculation runs only after every tile is added, and slots are rebuilt from the
			// new set.
			this.RecalculateAll();
			this.RebuildSlots();
			if (Game.UI.DlgBase<Game.UI.DlgSkillStudy, DlgSkillStudyBehaviour>.singleton.IsVisible())
			{
				Game.UI.DlgBase<Game.UI.DlgSkillStudy, DlgSkillStudyBehaviour>.singleton.Refresh();
			}
			if (Game.UI.DlgDynamicBase<Game.UI.DlgJoyStick2Dynamic, Game.UI.IDlgJoyStick2Dynamic>.Instance.IsVisible())
			{
				Game.UI.DlgDynamicBase<Game.UI.DlgJoyStick2Dynamic, Game.UI.IDlgJoyStick2Dynamic>.Instance.Disable();
			}
			if (Game.UI.DlgBase<Game.UI.DlgFunctionRole, DlgFunctionRoleBehaviour>.singleton.IsVisible())
			{
				Game.UI.DlgBase<Game.UI.DlgFunctionRole, DlgFunctionRoleBehaviour>.singleton.RefreshSkillNum();
			}
		}

		/// <summary>
		/// Clears the shared skill bar and refills it from the packet, then recalculates, because
		/// stat overrides are matched against bar entries.
		/// </summary>
		public void OnSlotLayoutReceived(EquipSoulData data)
		{
			if (data == null)
			{
				return;
			}
			SlotLayoutNotify packet = new SlotLayoutNotify();
			packet.Read(data);
			Flags.GameContext.GetInstance().GetSkillBar().Clear();
			using (List<SlotLayoutEntry>.Enumerator enumerator = packet.Entries.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SlotLayoutEntry current = enumerator.Current;
					Flags.GameContext.GetInstance().GetSkillBar().Set(current.Index, current.SkillId, current.Kind, current.Level);
				}
			}
			this.RecalculateAll();
		}

		/// <summary>
		/// Writes one bar entry on the entity; cached skill values are recalculated only when that
		/// entity is the local player.
		/// </summary>
		public void OnEntityStateChanged(EquipSoulData data)
		{
			if (data == null)
			{
				return;
			}
			EntityStateNotify packet = new EntityStateNotify();
			packet.Read(data);
			EntityBase entity = ActorRegistry.Instance.GetEntity(packet.EntityId);
			if (entity != null && entity.GetSkillBar() != null)
			{
				entity.GetSkillBar().Set(packet.Index, packet.SkillId, packet.Kind, packet.Level);
				if (entity.IsSelf())
				{
					this.RecalculateAll();
				}
			}
		}

		/// <summary>
		/// Sets the bar flags on the entity and recalculates only for the local player.
		/// </summary>
		public void OnEntityFlagChanged(EquipSoulData data)
		{
			if (data == null)
			{
				return;
			}
			EntityFlagNotify packet = new EntityFlagNotify();
			packet.Read(data);
			EntityBase entity = ActorRegistry.Instance.GetEntity(packet.EntityId);
			if (entity != null && entity.GetSkillBar() != null)
			{
				entity.GetSkillBar().SetFlags(packet.Flags);
				if (entity.IsSelf())
				{
					this.RecalculateAll();
				}
			}
		}

		/// <summary>
		/// Sets the bar state on the entity; no recalculation follows.
		/// </summary>
		public void OnEntityMoveStateChanged(EquipSoulData data)
		{
			if (data == null)
			{
				return;
			}
			EntityMoveNotify packet = new EntityMoveNotify();
			packet.Read(data);
			EntityBase entity = ActorRegistry.Instance.GetEntity(packet.EntityId);
			if (entity != null && entity.GetSkillBar() != null)
			{
				entity.GetSkillBar().SetState(packet.State);
			}
		}
	}
}
