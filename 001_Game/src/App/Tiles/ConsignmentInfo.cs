using System;
using client.protocol;

namespace App.Tiles
{
	// One of the player's own item sales, over the main AuctionItemData of Auction.m_MyAuctionList.
	public sealed class ConsignmentInfo
	{
		public sealed class ItemCount
		{
			public uint itemID;
			public uint itemCount;
		}

		public sealed class ItemInfo
		{
			public readonly ItemCount itemData = new ItemCount();
		}

		public readonly AuctionItemData Source;
		public readonly ItemInfo itemInfo = new ItemInfo();
		// Seconds since 1970 (UTC) at which the sale ends.
		public readonly long endTime;

		public ConsignmentInfo(AuctionItemData source)
		{
			Source = source;
			itemInfo.itemData.itemID = source.m_dwItemID;
			itemInfo.itemData.itemCount = source.m_dwNum;
			DateTime now = ServerClock.Instance().GetServerTimeFast().ToUniversalTime();
			endTime = (long)(now - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds + source.m_dwLeftTime;
		}

		public uint UID { get { return Source.m_dwAuctionID; } }
		public uint price { get { return Source.m_dwPrice; } }
		public int moneyType { get { return 0; } }
	}
}
