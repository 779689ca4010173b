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

		// The ship-detail reply (PlayerManager.ShowShipDetail): level, then each fleet with its values and ships.
		public void Read(global::Catalog.ItemInfo stream)
		{
			ushort fleets, ships;
			stream.Read(out lv);
			stream.Read(out fleets);
			vArmyGroup = new List<FleetInfo>(fleets);
			for (int i = 0; i < fleets; i++)
			{
				FleetInfo fleet = new FleetInfo();
				stream.Read(out fleet.eSpecies);
				stream.Read(out fleet.eAbilityValue);
				stream.Read(out fleet.eAbilityValue2);
				stream.Read(out fleet.eAbilityValue3);
				stream.Read(out ships);
				for (int j = 0; j < ships; j++)
				{
					ShipEntry ship = new ShipEntry();
					stream.Read(out ship.eShipType);
					stream.Read(out ship.eShipAmount);
					fleet.vArmyGroup.Add(ship);
				}
				vArmyGroup.Add(fleet);
			}
		}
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
