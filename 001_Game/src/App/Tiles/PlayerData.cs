namespace App.Tiles
{
	internal class PlayerData 
	{
	}
}
