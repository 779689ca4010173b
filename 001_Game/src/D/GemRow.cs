using System.Collections.Generic;

namespace D
{
	// One row of GemTable: the id of the item it belongs to, its level, and the twelve equipment slots
	// (suit, weapon, clothes, amulet, three each) it may be inlaid into.
	public class GemRow
	{
		private readonly int attrId;
		private int itemLevelValue;
		private readonly bool[] slots = new bool[12];

		public GemRow(int attrId, int level, List<int> parts)
		{
			this.attrId = attrId;
			itemLevelValue = level;
			parts.ForEach(part => { if (part >= 0 && part < slots.Length) slots[part] = true; });
		}

		public int GetAttrId() { return attrId; }

		public int itemLevel() { return itemLevelValue; }
		public string level() { return itemLevelValue.ToString(); }

		public bool suit() { return slots[0]; }
		public bool suit2() { return slots[1]; }
		public bool suit3() { return slots[2]; }
		public bool weapon() { return slots[3]; }
		public bool weapon2() { return slots[4]; }
		public bool weapon3() { return slots[5]; }
		public bool clothes() { return slots[6]; }
		public bool clothes2() { return slots[7]; }
		public bool clothes3() { return slots[8]; }
		public bool amulet() { return slots[9]; }
		public bool amulet2() { return slots[10]; }
		public bool amulet3() { return slots[11]; }
	}
}
