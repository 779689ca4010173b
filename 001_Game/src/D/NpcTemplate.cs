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
		public string GetHead() { return row.TargetHead.ToString(); }
		// The main Game.Npc adds NpcDir to its rotation, so a direction of 0 leaves it as it is.
		public bool HasFacing() { return row.NpcDir != 0f; }
		public float FacingAngle() { return row.NpcDir; }

		// Nature type: the name (Flags.ElementTypes) of the row's first npc type; coh is its other name.
		public string NatureType()
		{
			if (row.NpcType == null || row.NpcType.Count == 0 || row.NpcType[0] < 0 || row.NpcType[0] >= global::Flags.ElementTypes.Types.Length)
				return null;
			return global::Flags.ElementTypes.Types[row.NpcType[0]];
		}
		public string coh() { return NatureType(); }
		public string GetElementType() { return NatureType(); }
		// Types 0, 5, 1 and 4 are the ones the player attacks (GameContext casts slot 0 on them).
		public bool IsHostile()
		{
			string t = NatureType();
			string[] v = global::Flags.ElementTypes.Values;
			return t != null && (t == v[0] || t == v[5] || t == v[1] || t == v[4]);
		}
		// The main npc table has no radius, click, scenery, sound or skill columns: no custom value.
		public float Radius() { return 0f; }
		public bool HasCustomRadius() { return false; }
		public float CustomRadius() { return 0f; }
		public bool IsUnclickable() { return false; }
		public bool IsScenery() { return false; }
		public string FirstSoundPath() { return null; }
		public string SecondSoundPath() { return null; }
		public string ThirdSoundPath() { return null; }

		// No voice or move-type columns either: the voice plays at its own scale, and type 0 is a moving npc.
		public float GetVoice() { return 1f; }
		public int GetMoveType() { return 0; }
		// A pet's hit-sound scale and hit-reaction multiplier (AttackRecordProcessor): neutral.
		public float M() { return GetVoice(); }
		public float GetHitReactionScale() { return 1f; }
		// IsDisappeared: the npc is gone from the map (GameContext keeps it hidden); i: the skill cast on it (no column).
		public bool IsDisappeared() { return row.Disappeared; }
		public int i() { return 0; }
		public int GetSkillId() { return i(); }

		// Where the npc stands: map id, then x and z on that map (GameContext walks there).
		public int GetMapId() { return row.NpcMapId; }
		public float GetMapX() { return row.NpcMapX; }
		public float GetMapZ() { return row.NpcMapY; }
	}
}
