namespace Dispatch
{
	// One pet-soul level row: what the level costs and what it adds.
	public class UpgradeInfo
	{
		private readonly int soulType;
		private readonly int level;
		private readonly int requiredLevel;
		private readonly int needExp;
		private readonly int moneyPerExp;
		private readonly int addValue;
		private readonly int attributeValue;
		private readonly string costText;
		private readonly string name;
		private readonly string icon;

		public UpgradeInfo(int soulType, int level, int requiredLevel, int needExp, int moneyPerExp, int addValue, int attributeValue, string costText, string name, string icon)
		{
			this.soulType = soulType;
			this.level = level;
			this.requiredLevel = requiredLevel;
			this.needExp = needExp;
			this.moneyPerExp = moneyPerExp;
			this.addValue = addValue;
			this.attributeValue = attributeValue;
			this.costText = costText;
			this.name = name;
			this.icon = icon;
		}

		public int GetSoulType() { return this.soulType; }

		public int GetLevel() { return this.level; }

		public int GetRequiredLevel() { return this.requiredLevel; }

		public int GetNeedExp() { return this.needExp; }

		public int GetMoneyPerExp() { return this.moneyPerExp; }

		public int GetAddValue() { return this.addValue; }

		public int GetAttributeValue() { return this.attributeValue; }

		public string GetCostText() { return this.costText; }

		public string GetName() { return this.name; }

		public string GetIcon() { return this.icon; }
	}
}
