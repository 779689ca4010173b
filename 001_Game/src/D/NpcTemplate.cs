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
		// The model is chosen by the row id (the main Game.Npc loads its model by CsvId = NpcId).
		public int ModelId() { return row.NpcId; }
		// The head picture id (DlgTarget's TargetHead).
		public int AvatarId() { return row.TargetHead; }
		// The main Game.Npc adds NpcDir to its rotation, so a direction of 0 leaves it as it is.
		public bool HasFacing() { return row.NpcDir != 0f; }
		public float FacingAngle() { return row.NpcDir; }

		// Where the npc stands: map id, then x and z on that map (GameContext walks there).
		public int d() { return row.NpcMapId; }
		public float E() { return row.NpcMapX; }
		public float e() { return row.NpcMapY; }
	}
}
