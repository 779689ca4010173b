// Outcome of one bracket fight of the guild league (B.BattleRecord.winSysGuildId holds its number).
namespace App.Tiles
{
	public enum MatchSide
	{
		None = 0,
		Ready = 1,
		AttackWin = 2,
		DefendWin = 3
	}
}
