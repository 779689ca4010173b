// An equipment boost (intensify) rule of the other lineage, over a row of the main boost table (Game.DataBoost).
public class IntensifyRule
{
	private readonly Game.DataBoost row;

	public IntensifyRule(Game.DataBoost row)
	{
		this.row = row;
	}

	public int GetGemCount() { return row.CrystalNums; }
	// The main boost rows need no rune.
	public int GetRuneCount() { return 0; }
	public int GetSuccessRate() { return row.BoostPp; }
	public int GetAttributeValue() { return row.BoostAttr; }
	public int GetCost() { return row.BoostMoney; }
}
