using Game;

namespace D
{
	// The other lineage's npc template: one row of the main npc table (Game.DataNpc) under the names its callers use.
	public class NpcTemplate
	{
		private readonly DataNpc row;

		public NpcTemplate(DataNpc row)
		{
			this.row = row;
		}

		public int GetId() { return row.NpcId; }
		public string Name() { return row.NpcName; }
		public string Title() { return row.NpcTitle; }
		public string ModelPath() { return row.ModelPath; }
		public float Scale() { return row.NpcBodyModify; }
		public float Facing() { return row.NpcDir; }

		// Where the npc stands: map id, then x and z on that map (GameContext walks there).
		public int d() { return row.NpcMapId; }
		public float E() { return row.NpcMapX; }
		public float e() { return row.NpcMapY; }
	}
}
