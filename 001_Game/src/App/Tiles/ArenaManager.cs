namespace App.Tiles
{
	internal class ArenaManager 
	{
	}
}
