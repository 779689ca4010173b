namespace App.Tiles
{
	public class ItemManager
	{
	}
}
