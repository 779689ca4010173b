using System.Collections.Generic;
using Game;
using Game.Data;
using Game.Logic;
using Game.Msg;
using Game.UI;
using Game.UI.UICommon;
using Models;

// What the ship exploration screens read: the expedition's monsters as ship members, their templates, stats and
// skills, the areas, and the requests (merge, explore), all over Game.Logic.Expedition and its data tables.
namespace App.Tiles
{
	internal sealed partial class ShipManager
	{
		private readonly Dictionary<uint, ulong> memberGuids = new Dictionary<uint, ulong>();
		private int keptViewIndex = -1;

		private static Expedition Expd { get { return Expedition.Instance; } }

		// The player's ships and members; null before the expedition state has arrived.
		public ShipInfo GetPlayer()
		{
			ExpeditionData data = Expd.CurExpeditionData;
			if (data == null) return null;
			ShipInfo info = new ShipInfo();
			info.lv = Expd.Level;
			memberGuids.Clear();
			foreach (ExpeditionMonsterData monster in data.m_oVecMonsterDepositary) info.spaceShipList.Add(ToMember(monster));
			for (int i = 0; i < data.m_oVecShip.Count; i++)
			{
				ExpeditionShipData ship = data.m_oVecShip[i];
				FleetInfo fleet = new FleetInfo();
				fleet.eSpecies = i;
				fleet.eAbilityValue = ship.m_usCombat;
				fleet.eAbilityValue2 = ship.m_usExplore;
				fleet.eAbilityValue3 = ship.m_usWisdom;
				foreach (ExpeditionShipMonsterData onBoard in ship.m_oVecShipMonster)
				{
					ExplorationMemberData member = ToMember(onBoard.m_stMonster);
					info.spaceShipList.Add(member);
					if (i == 0) info.Crew.Add(member);
					ShipEntry entry = new ShipEntry();
					entry.eShipType = onBoard.m_stMonster.m_usID;
					entry.eShipAmount = onBoard.m_stMonster.m_btExpeditionRank;
					fleet.vArmyGroup.Add(entry);
				}
				info.vArmyGroup.Add(fleet);
			}
			return info;
		}

		public ShipInfo GetShipData() { return GetPlayer(); }

		private ExplorationMemberData ToMember(ExpeditionMonsterData monster)
		{
			ExplorationMemberData member = new ExplorationMemberData();
			member.id = (uint)monster.m_ulGUID;
			memberGuids[member.id] = monster.m_ulGUID;
			member.templateID = monster.m_usID;
			member.level = monster.m_usLevel;
			member.expValue = (int)monster.m_uiExp;
			member.pos_id = monster.m_btExpeditionRank;
			member.shipex_id = monster.m_usID;
			foreach (ExpeditionMonsterSkill skill in monster.m_oVecSkill)
			{
				ExplorationEntry entry = new ExplorationEntry();
				entry.skillId = entry.TypeBig = skill.m_usSkillId;
				entry.level = entry.TypeSmall = skill.m_btSkillLevel;
				member.skillList.Add(entry);
			}
			DataExpeditionMonster row = Expd.GetExpeditionMonsterData(monster.m_usID, monster.m_btExpeditionRank);
			if (row != null)
			{
				int grow = monster.m_usLevel > 0 ? monster.m_usLevel - 1 : 0;
				member.Strength = row.BasicCombat + row.GrowCombat * grow;
				member.Constitution = row.BasicExplore + row.GrowExplore * grow;
				member.Intelligence = row.BasicWisdom + row.GrowWisdom * grow;
			}
			return member;
		}

		private ExpeditionMonsterData Monster(ExplorationMemberData member)
		{
			ulong guid;
			if (member == null || !memberGuids.TryGetValue(member.id, out guid)) return null;
			return Expd.GetMonsterFromDepositaryOrShip(guid);
		}

		// The template row of a member: the monster row of that id at that rank, else its first row.
		public ShipDefinition GetSpace(int templateId, int rank)
		{
			DataExpeditionMonster row = Expd.GetExpeditionMonsterData(templateId, rank);
			if (row == null)
			{
				List<DataExpeditionMonster> rows = DataExpeditionMonsterManager.Instance.GetDataListByMonsterID(templateId);
				if (rows == null || rows.Count == 0) return null;
				row = rows[0];
			}
			return new ShipDefinition(row);
		}

		public ShipDefinition GetShipExItem(int rank, int templateId) { return GetSpace(templateId, rank); }
		public ShipDefinition GetShipConfig(int templateId, int rank) { return GetSpace(templateId, rank); }

		public string GetName(ShipDefinition def) { return def == null ? string.Empty : Expd.GetMonsterNameByQuality(def.Row); }
		public string GetShipExName(ShipDefinition def) { return GetName(def); }

		// Combat feeds attack and hit, explore HP and evasion, wisdom defence and critical.
		public int GetV(ExplorationMemberData member, ExplorationStat stat)
		{
			if (member == null) return 0;
			switch (stat)
			{
				case ExplorationStat.ATK:
				case ExplorationStat.Hit:
					return member.Strength;
				case ExplorationStat.HP:
				case ExplorationStat.Evasion:
					return member.Constitution;
				default:
					return member.Intelligence;
			}
		}

		public int GetShipAttributeValueWithoutEquipment(ExplorationMemberData member, ExplorationStat stat) { return GetV(member, stat); }

		// The data tables carry no level-up experience; the experience a member needs is its template's
		// level cap by quality, which Expedition also uses for the level-up preview.
		public int GetTrainLevelExp(ShipDefinition def) { return def == null ? 0 : Expd.GetMaxLevelByQuality(def.Row); }
		public int GetShipExLevelUpExp(ShipDefinition def) { return GetTrainLevelExp(def); }

		public int GetMaxLevel(ExplorationMemberData member)
		{
			ShipDefinition def = member == null ? null : GetSpace((int)member.templateID, (int)member.pos_id);
			return def == null ? 0 : Expd.GetMaxLevelByQuality(def.Row);
		}

		// The template's base values, one list item each.
		public void SpellToList(IXUIList list, ShipDefinition def) { AddHT(list, def); }

		public void AddHT(IXUIList list, ShipDefinition def)
		{
			if (list == null || def == null) return;
			list.Clear();
			int[] values = { def.Row.BasicCombat, def.Row.BasicExplore, def.Row.BasicWisdom };
			foreach (int value in values)
			{
				IXUIListItem item = list.AddListItem();
				if (item != null) item.SetText(0, value.ToString());
			}
		}

		public string GetItemIcon(int skillId) { return Expd.GetSkillColor(skillId); }

		public BattleMemberData GetSkill(int skillId, int level)
		{
			DataExpeditionMonsterSkill row = Expd.GetExpeditionSkillData(skillId, level);
			if (row == null) return null;
			BattleMemberData skill = new BattleMemberData();
			skill.Id = row.SkillID;
			skill.Name = row.SkillID.ToString();
			skill.AddAttributeValue.Add(row.CombatRevise);
			skill.AddAttributeValue.Add(row.ExploreRevise);
			skill.AddAttributeValue.Add(row.WisdomRevise);
			return skill;
		}

		public BattleMemberData GetExplorationById(int typeBig, int typeSmall) { return GetSkill(typeBig, typeSmall); }

		public BattleMemberData GetFindBonusItem(int bonusType, int bonusValue)
		{
			BattleMemberData item = GetSkill(bonusType, 1) ?? new BattleMemberData();
			item.BonusType = bonusType;
			item.BonusTimes = bonusValue;
			return item;
		}

		public string GetFindBonusString(int bonusType) { return Expd.GetSkillColor(bonusType); }

		// A material gives its own experience; by quality, the experience of every other unlocked member of that quality.
		public int GetMaterialExp(ExplorationMemberData master, ShipDefinition masterDef, ExplorationMemberData material, ShipDefinition materialDef)
		{
			return material == null ? 0 : material.expValue;
		}

		public int GetMaterialExpByRare(ExplorationMemberData master, int quality)
		{
			ShipInfo player = GetPlayer();
			if (player == null || master == null) return 0;
			int sum = 0;
			foreach (ExplorationMemberData member in player.spaceShipList)
			{
				ShipDefinition def = GetSpace((int)member.templateID, (int)member.pos_id);
				ExpeditionMonsterData monster = Monster(member);
				if (member.id != master.id && def != null && def.GetRare() == quality && monster != null && !monster.m_bIsLock) sum += member.expValue;
			}
			return sum;
		}

		public int GetMergeExpByRare(ExplorationMemberData master, int quality) { return GetMaterialExpByRare(master, quality); }

		public int GetVesselIndex(uint memberId)
		{
			ShipInfo player = GetPlayer();
			if (player == null) return -1;
			return player.spaceShipList.FindIndex(m => m.id == memberId);
		}

		// A favourite member is a locked one.
		public bool IsFavoriteBase(int index)
		{
			ShipInfo player = GetPlayer();
			if (player == null || index < 0 || index >= player.spaceShipList.Count) return false;
			ExpeditionMonsterData monster = Monster(player.spaceShipList[index]);
			return monster != null && monster.m_bIsLock;
		}

		// The member list keeps this member in view on its next refresh.
		public void DontMoveView(int index) { keptViewIndex = index; }
		public int KeptViewIndex { get { return keptViewIndex; } }

		public void RequestMergeSpaceShipExploration(ExplorationMemberData master, ExplorationMemberData material, Pattern menu)
		{
			EExpeditionEvolutionType type = menu == Pattern.First ? EExpeditionEvolutionType.eExpeditionEvolutionType_LevelUp
				: menu == Pattern.Second ? EExpeditionEvolutionType.eExpeditionEvolutionType_Evolution : EExpeditionEvolutionType.eExpeditionEvolutionType_Value;
			Expd.Evolve(Monster(master), Monster(material), type);
		}

		public void RequestMergeSpaceShipExploration(ExplorationMemberData master, int quality)
		{
			ExpeditionMonsterData monster = Monster(master);
			if (monster != null) Expd.BatchEvolution(monster, quality);
		}

		public void RequestMergeSpaceShipExploration(ExplorationMemberData master, ExplorationMemberData material, int skillSlot)
		{
			Expd.Evolve(Monster(master), Monster(material), skillSlot);
		}

		public string getLevelByPro(int level) { return Expd.GetLevelNameByLevel(level); }
		public string getRankDescribe(int level) { return Expd.GetLevelNameByLevel(level); }
		public string GetGradeCharById(int grade) { return Expd.GetLevelNameByLevel(grade); }
		public int getOpenProType() { return (int)Expd.OpenState; }

		public Rating GetTradeState() { return Expd.IsShipDoingTask(0) ? Rating.Second : Rating.First; }

		public bool IsShipInArea(int shipId, int groupId, int areaId)
		{
			ExpeditionData data = Expd.CurExpeditionData;
			if (data == null || shipId < 0 || shipId >= data.m_oVecShip.Count) return false;
			ExpeditionShipData ship = data.m_oVecShip[shipId];
			return ship.m_btAreaId == groupId && ship.m_btBlockId == areaId && Expd.IsShipExploring(shipId);
		}

		public bool HasActiveExploration(int shipId) { return Expd.IsShipExploring(shipId); }

		// The cost choice picks what the ship explores for: all, combat or explore.
		public void StartExploration(int shipId, Margin cost, int groupId, int areaId, int hours)
		{
			EExpeditionExploreType type = cost == Margin.Second || cost == Margin.SecondAlias ? EExpeditionExploreType.eExpeditionExploreType_Explore
				: cost == Margin.FirstAlias ? EExpeditionExploreType.eExpeditionExploreType_Combat : EExpeditionExploreType.eExpeditionExploreType_All;
			Expd.SendExploreTaskReq(shipId, type, groupId, areaId, hours);
		}

		public ExplorationArea GetShipExplorationPublicDefineById(int groupId, int areaId) { return AreaRepository.Instance().GetArea(groupId, areaId); }

		public string GetStarSystemOfDestinationPointById(int groupId)
		{
			List<ExplorationArea> areas = AreaRepository.Instance().GetAreas(groupId);
			return areas.Count > 0 ? areas[0].GetName() : groupId.ToString();
		}
	}
}
