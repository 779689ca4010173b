using System.Collections.Generic;
using Game.UI;

// A player's ships as the ship screens show them: level, the fleets (battle and exploration) with their ships,
// the crew and the ship members.
namespace App.Tiles
{
	public class ShipInfo
	{
		public int lv;
		public List<FleetInfo> vArmyGroup = new List<FleetInfo>();
		public List<ExplorationMemberData> Crew = new List<ExplorationMemberData>();
		public List<ExplorationMemberData> spaceShipList = new List<ExplorationMemberData>();
	}

	// One fleet: species 0 explores, 1 fights; its three ability values and its ships.
	public class FleetInfo
	{
		public int eSpecies;
		public int eAbilityValue;
		public int eAbilityValue2;
		public int eAbilityValue3;
		public List<ShipEntry> vArmyGroup = new List<ShipEntry>();
	}

	// One ship of a fleet: its template and rank.
	public class ShipEntry
	{
		public int eShipType;
		public int eShipAmount;
	}
}
