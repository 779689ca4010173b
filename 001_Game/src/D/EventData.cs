using System.Collections.Generic;

namespace D
{
	// One square of the board game ("rich"): its kind (0 plain, 1 knight/crown choice, 2 boss),
	// repeat count (the boss's hit points), reward items and texts.
	public class EventData
	{
		public int chType;
		public int iRepeat;
		public List<int> kItem = new List<int>();
		public string szChName = string.Empty;
		public string onceName = string.Empty;
		public string szRewardLabel = string.Empty;
		public string szCost = string.Empty;

		public List<int> GetItemIds() { return kItem; }
		public int GetMaxHp() { return iRepeat; }
	}
}
