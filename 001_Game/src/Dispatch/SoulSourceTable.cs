using System.Collections.Generic;

namespace Dispatch
{
	// The items that feed pet-soul experience. No table in the client data holds them yet, so the list stays empty.
	public class SoulSourceTable
	{
		private static readonly SoulSourceTable instance = new SoulSourceTable();
		private readonly List<SoulSourceInfo> rows = new List<SoulSourceInfo>();

		private SoulSourceTable()
		{
		}

		public static SoulSourceTable GetInstance() { return instance; }

		public List<SoulSourceInfo> GetAllData() { return rows; }
	}

	// One soul-source item and the experience it gives.
	public class SoulSourceInfo
	{
		private readonly int itemId;
		private readonly int exp;

		public SoulSourceInfo(int itemId, int exp)
		{
			this.itemId = itemId;
			this.exp = exp;
		}

		public int GetItemId() { return this.itemId; }

		public int GetExp() { return this.exp; }
	}
}
