using System.Collections.Generic;

namespace B
{
	// One VIP activity row: its type, name and icon, the level range it is open for (end 0 = no
	// upper bound), the level text per job (index job - 1) and the time description of its button.
	public class ActivityInfo
	{
		public int type;
		public string name = string.Empty;
		public string iconName = string.Empty;
		public int beginLvLimit;
		public int endLvLimit;
		public List<string> lvLimitTextShowList = new List<string>();
		public string timeDes = string.Empty;

		public int GetActivityType() { return type; }
		public string GetActivityName() { return name; }
		public string GetActivityIconName() { return iconName; }
		public int GetActivityBeginLvLimit() { return beginLvLimit; }
		public int GetActivityEndLvLimit() { return endLvLimit; }
		public List<string> GetActivityLvLimitTextShowList() { return lvLimitTextShowList; }
		public string GetActivityTimeDes() { return timeDes; }
	}
}
