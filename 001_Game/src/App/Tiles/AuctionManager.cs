namespace App.Tiles
{
	internal class AuctionManager 
	{
	}
}
