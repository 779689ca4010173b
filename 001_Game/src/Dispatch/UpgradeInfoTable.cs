using System.Collections.Generic;

namespace Dispatch
{
	// The pet-soul level rows. No table in the client data holds them yet, so the list stays empty.
	public class UpgradeInfoTable
	{
		private static readonly UpgradeInfoTable instance = new UpgradeInfoTable();
		private readonly List<UpgradeInfo> rows = new List<UpgradeInfo>();

		private UpgradeInfoTable()
		{
		}

		public static UpgradeInfoTable GetInstance() { return instance; }

		public List<UpgradeInfo> GetAllData() { return rows; }
	}
}
