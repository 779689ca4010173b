namespace App.Tiles
{
	// PlayerData2's bag types by name; the storage is bag type 2 (the one RequestExpand sorts).
	internal static class ItemList
	{
		public enum EType : byte { Store = 2 }
	}
}
