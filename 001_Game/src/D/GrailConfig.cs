using System.Collections.Generic;

namespace D
{
	// A grail recipe: the materials it takes and the items it makes.
	public class GrailConfig
	{
		private readonly int id;
		private readonly string name;
		private readonly List<int> materialItemIds;
		private readonly int materialCount;
		private readonly List<int> resultItemIds;

		// Magic box recipes also name the items their slots take, how many slots, and the item the buy button offers.
		private readonly List<int> slotItemIds = new List<int>();
		private readonly int slotCount;
		private readonly int buyItemId;

		public GrailConfig(int id, string name, List<int> materialItemIds, int materialCount, List<int> resultItemIds)
		{
			this.id = id;
			this.name = name;
			this.materialItemIds = materialItemIds;
			this.materialCount = materialCount;
			this.resultItemIds = resultItemIds;
		}

		public GrailConfig(int id, string name, List<int> slotItemIds, int slotCount, List<int> materialItemIds, int materialCount, int buyItemId)
			: this(id, name, materialItemIds, materialCount, new List<int>())
		{
			this.slotItemIds = slotItemIds;
			this.slotCount = slotCount;
			this.buyItemId = buyItemId;
		}

		public int GetId() { return id; }
		public string GetName() { return name; }
		public List<int> GetMaterialItemIds() { return materialItemIds; }
		public int GetMaterialCount() { return materialCount; }
		public List<int> GetResultItemIds() { return resultItemIds; }

		// The magic box's names: id, slot items, slot count, materials (runes), material count, buy item.
		public int A() { return id; }
		public List<int> GetSlotItemIds() { return slotItemIds; }
		public int GetSlotCount() { return slotCount; }
		public List<int> b() { return materialItemIds; }
		public int C() { return materialCount; }
		public int GetBuyItemId() { return buyItemId; }
	}
}
