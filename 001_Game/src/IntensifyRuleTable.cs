// The boost rules by level, read from the main boost table (Game.DataBoostManager).
public class IntensifyRuleTable
{
	private static readonly IntensifyRuleTable instance = new IntensifyRuleTable();

	private IntensifyRuleTable()
	{
	}

	public static IntensifyRuleTable GetInstance() { return instance; }

	public IntensifyRule GetRecord(int level)
	{
		Game.DataBoost row = Game.DataBoostManager.Instance.GetDataByBoostLv(level);
		return row != null ? new IntensifyRule(row) : null;
	}
}
