namespace App.Tiles
{
	internal class ShopManager 
	{
	}
}
