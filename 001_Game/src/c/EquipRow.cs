using System.Collections.Generic;
using Game;

namespace c
{
	// The other lineage's equipment row: one row of the main equipment table (Game.DataEquip) under the names its callers use.
	public class EquipRow
	{
		private readonly DataEquip row;

		public EquipRow(DataEquip row)
		{
			this.row = row;
		}

		// The item id the row belongs to, and its equipment type name.
		public int GetAttrId() { return row.ItemID; }
		public string GetName() { return row.EquipType; }
		public int GetLevelId() { return row.LevelNeed; }
		// Use limits: level, profession (0: any) and gender (-1: any; the main table has no gender column).
		public int b() { return row.LevelNeed; }
		public int c() { return row.ProfessionalNeed; }
		public int GetNeedGender() { return -1; }
		public int GetOccupation() { return row.ProfessionalNeed; }
		public int Profession() { return row.ProfessionalNeed; }

		// Base stats the equipment score reads.
		public float GetPower() { return row.Attack; }
		public float GetDefense() { return row.Defense; }
		public float GetResistance() { return row.MaxHP; }
		public float GetEvasion() { return row.Dodge; }
		public float GetCritical() { return row.Destroy; }

		// Extra attribute names and values, paired by position.
		public List<string> GetBonusAttrs() { return row.Attr; }
		public List<int> GetBonusValues() { return row.AttrValue; }
	}
}
