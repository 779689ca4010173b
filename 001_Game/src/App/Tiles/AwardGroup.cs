// One reward tier of an activity: parallel item ids and counts.
namespace App.Tiles
{
	internal sealed class AwardGroup
	{
		private readonly int[] itemIds;
		private readonly int[] itemCounts;

		public AwardGroup(int[] itemIds, int[] itemCounts)
		{
			this.itemIds = itemIds ?? new int[0];
			this.itemCounts = itemCounts ?? new int[0];
		}

		public bool IsEmpty() { return itemIds.Length == 0; }
		public int[] GetItemIds() { return itemIds; }
		public int[] GetItemCounts() { return itemCounts; }
		public int[] getUinum() { return itemIds; }
		public int[] getCount() { return itemCounts; }
	}
}
