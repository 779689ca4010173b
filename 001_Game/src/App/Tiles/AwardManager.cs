namespace App.Tiles
{
	internal class AwardManager 
	{
	}
}
