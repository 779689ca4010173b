// The other lineage's auction service, joined to the main Game.Logic.Auction.
namespace App.Tiles
{
	internal sealed class AuctionManager
	{
		private static readonly AuctionManager instance = new AuctionManager();

		private AuctionManager()
		{
		}

		public static AuctionManager Instance { get { return instance; } }
		public static AuctionManager GetInstance() { return instance; }
		public static AuctionManager A() { return instance; }

		// Asks the reference price of an item before it is put up for sale.
		public void QueryItem(uint itemId)
		{
			Game.Logic.Auction.Instance.SendMsgReqItemRefPrice(itemId);
		}

		public void SellItem(ulong itemGuid, int count, uint price, Game.AuctionPriceType sellType)
		{
			Game.Logic.Auction.Instance.SendMsgReqSaleItem(itemGuid, (uint)count, price);
		}
	}
}
