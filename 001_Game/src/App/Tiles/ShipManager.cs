namespace App.Tiles
{
	internal class ShipManager 
	{
	}
}
