namespace App.Tiles
{
	internal class GuildBattleManager 
	{
	}
}
