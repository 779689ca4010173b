namespace Records
{
	// One help (FAQ) entry: its category and place in it, the level range it shows for, its text and icon,
	// its rating, and what its button does (the kind, then a dialog, a building, an activity or a point).
	public class MethodItemData
	{
		private readonly int id;
		private readonly int type;
		private readonly int typeId;
		private readonly string name;
		private readonly string description;
		private readonly string icon;
		private readonly int levelMin;
		private readonly int levelMax;
		private readonly int stars;
		private readonly int funType;
		private readonly int dialogId;
		private readonly int targetId;
		private readonly int activityId;
		private readonly int pointId;

		public MethodItemData(int id, int type, int typeId, string name, string description, string icon, int levelMin, int levelMax,
			int stars, int funType, int dialogId, int targetId, int activityId, int pointId)
		{
			this.id = id;
			this.type = type;
			this.typeId = typeId;
			this.name = name;
			this.description = description;
			this.icon = icon;
			this.levelMin = levelMin;
			this.levelMax = levelMax;
			this.stars = stars;
			this.funType = funType;
			this.dialogId = dialogId;
			this.targetId = targetId;
			this.activityId = activityId;
			this.pointId = pointId;
		}

		public int GetId() { return id; }
		public int GetCategory() { return type; }
		public int GetTypeId() { return typeId; }
		public string GetName() { return name; }
		public string GetDescription() { return description; }
		public string GetIcon() { return icon; }
		public int GetLevelMin() { return levelMin; }
		// 0: no upper level.
		public int GetLevelMax() { return levelMax; }
		public int GetStars() { return stars; }
		public int GetFunType() { return funType; }
		public int GetDialogId() { return dialogId; }
		public int GetTargetId() { return targetId; }
		public int GetActivityId() { return activityId; }
		public int GetPointId() { return pointId; }
	}
}
