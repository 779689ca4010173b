namespace App.Tiles
{
	public class ShopManager
	{
	}
}
