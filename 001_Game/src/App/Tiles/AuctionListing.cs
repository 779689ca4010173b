using client.protocol;

namespace App.Tiles
{
	// A currency listing (the other lineage's money auction), over the main AuctionMoneyData.
	public sealed class AuctionListing
	{
		public readonly AuctionMoneyData Source;

		public AuctionListing(AuctionMoneyData source)
		{
			Source = source;
		}

		public uint UID { get { return Source.m_dwAuctionID; } }
		// Units on sale (one unit is UnitScale of the currency): the preset amount of its slot, Auction.m_MoneyArray[slot - 1].
		public uint Units
		{
			get
			{
				uint[] amounts = Game.Logic.Auction.Instance.m_MoneyArray;
				int slot = Source.m_btSubType - 1;
				return slot >= 0 && slot < amounts.Length ? amounts[slot] / AuctionManager.UnitScale : 0u;
			}
		}
		// Price of one unit; the listing's whole price is m_dwPrice.
		public uint UnitPrice { get { return Units == 0 ? Source.m_dwPrice : Source.m_dwPrice / Units; } }
		// Seconds left until the listing ends.
		public uint LeftSeconds { get { return Source.m_dwLeftTime; } }
	}
}
