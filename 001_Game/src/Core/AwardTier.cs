namespace Core
{
	// One activeness award tier: the activeness it needs and the item it gives.
	public class AwardTier
	{
		public int Activeness;
		public int ItemId;

		public int GetActiveness() { return Activeness; }
		public int GetItemId() { return ItemId; }
	}
}
