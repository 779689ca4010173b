using client.protocol;

namespace App.Tiles
{
	// A listing of the item auction as the other lineage's dialog reads it, over the main AuctionItemData.
	public sealed class AuctionBuyEntry
	{
		public readonly AuctionItemData Source;

		public AuctionBuyEntry(AuctionItemData source)
		{
			Source = source;
		}

		public uint UID { get { return Source.m_dwAuctionID; } }
		public uint itemId { get { return Source.m_dwItemID; } }
		public uint number { get { return Source.m_dwNum; } }
		public uint price { get { return Source.m_dwPrice; } }
		// AuctionItemData carries no currency, so neither currency tag is chosen.
		public int moneyType { get { return 0; } }
	}
}
