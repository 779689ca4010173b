using System.Collections.Generic;

namespace Core
{
	// The activeness award tiers. The main activity tables hold no tiers, so the list stays empty.
	public sealed class AwardConfigTable
	{
		private static readonly AwardConfigTable instance = new AwardConfigTable();
		private readonly List<AwardTier> tiers = new List<AwardTier>();

		public static AwardConfigTable Instance() { return instance; }

		public List<AwardTier> GetTiers() { return tiers; }
	}
}
