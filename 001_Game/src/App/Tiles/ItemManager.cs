namespace App.Tiles
{
	internal class ItemManager 
	{
	}
}
