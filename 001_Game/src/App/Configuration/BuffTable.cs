using System.Collections.Generic;

namespace App.Configuration
{
	// Buff rows. The main buff table has no mount element rows, so that list stays empty.
	public sealed class BuffTable
	{
		private static readonly BuffTable instance = new BuffTable();
		private readonly List<BuffRecord> ridepetRevise = new List<BuffRecord>();

		public static BuffTable GetInstance() { return instance; }

		public List<BuffRecord> GetRidepetAppearElementData(int land)
		{
			return ridepetRevise.FindAll(r => r.Land == land);
		}
	}
}
