using Game;

// The template of a ship member at one rank: a row of the expedition monster table.
namespace App.Tiles
{
	public class ShipDefinition
	{
		private readonly DataExpeditionMonster row;

		public ShipDefinition(DataExpeditionMonster row) { this.row = row; }

		public DataExpeditionMonster Row { get { return row; } }
		public int GetTemplateId() { return row.MonsterID; }
		public string GetName() { return row.MonsterName; }
		public int GetRare() { return row.Quality; }
		public int GetSort() { return row.MonsterClass; }
		public int GetSpecies() { return row.MonsterClass; }
		public int RankType() { return row.MonsterRank; }
		public int SlotListIndex() { return row.MonsterRank; }
		public string GetIcon() { return row.MonsterID.ToString(); }
		public string getShipImageID() { return row.MonsterID.ToString(); }
		public string Texture() { return row.MonsterID.ToString(); }
	}
}
