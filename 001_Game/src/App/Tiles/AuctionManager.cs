using System;
using System.Collections.Generic;
using client.protocol;
using Game.Logic;

// The other lineage's auction service, joined to the main Game.Logic.Auction: its lists are views
// over Auction's lists, and its requests are Auction's requests.
namespace App.Tiles
{
	internal sealed class AuctionManager
	{
		private static readonly AuctionManager instance = new AuctionManager();

		// One unit of the currency auction: the step of Auction.m_MoneyArray's preset amounts, so that a count of units names a preset.
		public const uint UnitScale = 100000u;

		public enum SortField
		{
			LEVEL,
			SELLNO,
			BUYNO,
			NUMBER,
			MONEY,
			DEADLINE,
			// Currency listings: unit price, units, seconds left, whole price.
			d,
			e,
			E,
			F
		}

		// The search was asked by the search button rather than by a filter change.
		public bool isRefresh;
		public SortField m_eSortingCMD;
		public bool m_Increasing;

		private readonly List<AuctionBuyEntry> auctions = new List<AuctionBuyEntry>();
		private readonly List<ConsignmentInfo> auctionSells = new List<ConsignmentInfo>();
		private readonly List<AuctionListing> moneyAuctions = new List<AuctionListing>();
		private readonly List<AuctionListing> moneySells = new List<AuctionListing>();
		private object auctionsSource;
		private object moneySource;
		private int myStamp = -1;

		private AuctionManager()
		{
		}

		public static AuctionManager Instance { get { return instance; } }
		public static AuctionManager GetInstance() { return instance; }

		// Listings of the item auction, kept in the chosen order until Auction's list changes.
		public List<AuctionBuyEntry> getAuctions()
		{
			List<AuctionItemData> rows = Auction.Instance.m_AuctionItemList;
			if (auctionsSource != rows || auctions.Count != rows.Count)
			{
				auctions.Clear();
				foreach (AuctionItemData row in rows)
				{
					auctions.Add(new AuctionBuyEntry(row));
				}
				auctionsSource = rows;
				auctions.Sort(new AuctionBuyComparer(m_Increasing, m_eSortingCMD));
			}
			return auctions;
		}

		// The player's own item sales.
		public List<ConsignmentInfo> getAuctionSells()
		{
			RefreshMyLists();
			return auctionSells;
		}

		// Listings of the currency auction.
		public List<AuctionListing> getMoneyAuctions()
		{
			List<AuctionMoneyData> rows = Auction.Instance.m_AuctionMoneyList;
			if (moneySource != rows || moneyAuctions.Count != rows.Count)
			{
				moneyAuctions.Clear();
				foreach (AuctionMoneyData row in rows)
				{
					moneyAuctions.Add(new AuctionListing(row));
				}
				moneySource = rows;
			}
			return moneyAuctions;
		}

		// The player's own currency sales.
		public List<AuctionListing> getMoneySells()
		{
			RefreshMyLists();
			return moneySells;
		}

		private void RefreshMyLists()
		{
			List<object> rows = Auction.Instance.m_MyAuctionList;
			int stamp = 0;
			foreach (object row in rows)
			{
				stamp = stamp * 31 + row.GetHashCode();
			}
			if (stamp == myStamp && auctionSells.Count + moneySells.Count == rows.Count)
			{
				return;
			}
			auctionSells.Clear();
			moneySells.Clear();
			foreach (object row in rows)
			{
				if (row is AuctionItemData)
				{
					auctionSells.Add(new ConsignmentInfo(row as AuctionItemData));
				}
				else if (row is AuctionMoneyData)
				{
					moneySells.Add(new AuctionListing(row as AuctionMoneyData));
				}
			}
			myStamp = stamp;
		}

		// The auction window's search as Auction's item-list request: sortingId 255 (the opening search) asks every
		// listing, a main type's kind comes as (main type + 1) * 10 with the kind chosen under it in subSortingId, a kind
		// without main type as its sub type alone.
		public void Search(Network.Messages.AuctionSearchRequest req)
		{
			if (req.sortingId == 255)
			{
				Auction.Instance.SendMsgReqItemList(0, 0);
			}
			else if (req.sortingId >= 10)
			{
				Auction.Instance.SendMsgReqItemList(req.sortingId / 10 - 1, req.subSortingId);
			}
			else
			{
				Auction.Instance.SendMsgReqItemList(0, req.sortingId);
			}
		}

		// Asks the currency listings.
		public void SendMoneyListRequest()
		{
			Auction.Instance.SendMsgReqMoneyList(Auction.m_MoneyMainType, 0);
		}

		// Asks the player's own sales.
		public void SendMyAuctionListRequest()
		{
			Auction.Instance.SendMsgReqMyAuctionList();
		}

		// Withdraws one of the player's own sales.
		public void SendWithdrawSale(uint auctionId)
		{
			foreach (object row in Auction.Instance.m_MyAuctionList)
			{
				AuctionItemData item = row as AuctionItemData;
				AuctionMoneyData money = row as AuctionMoneyData;
				if ((item != null && item.m_dwAuctionID == auctionId) || (money != null && money.m_dwAuctionID == auctionId))
				{
					Auction.Instance.SendMsgReqDelAuction(row);
					return;
				}
			}
		}

		// A listing was picked: asks its detail, whose reply shows the item with its buy button.
		public void toStagePortion(uint auctionId)
		{
			foreach (AuctionItemData row in Auction.Instance.m_AuctionItemList)
			{
				if (row.m_dwAuctionID == auctionId)
				{
					Auction.Instance.SendMsgReqItemDetail(row);
					return;
				}
			}
		}

		// The search key of a kind at a level and danger grade.
		public uint GetUID(int level, int kindId, int danger)
		{
			return (uint)(kindId * 10000 + level * 10 + danger);
		}

		// Offers unit * UnitScale of the currency at price per unit; the amount names its preset slot.
		public void AuctionMoneySell(uint unit, uint price)
		{
			int slot = Array.IndexOf(Auction.Instance.m_MoneyArray, unit * UnitScale) + 1;
			Auction.Instance.SendMsgReqSaleMoney(Auction.m_MoneyMainType, slot, unit * price);
		}

		// Asks the reference price of an item before it is put up for sale.
		public void QueryItem(uint itemId)
		{
			Auction.Instance.SendMsgReqItemRefPrice(itemId);
		}

		public void SellItem(long itemGuid, int count, uint price, Game.AuctionPriceType sellType)
		{
			Auction.Instance.SendMsgReqSaleItem((ulong)itemGuid, (uint)count, price);
		}

		private static int Order(bool increasing, long a, long b)
		{
			int result = a.CompareTo(b);
			return increasing ? result : -result;
		}

		public sealed class AuctionBuyComparer : IComparer<AuctionBuyEntry>
		{
			private readonly bool increasing;
			private readonly SortField field;

			public AuctionBuyComparer(bool increasing, SortField field)
			{
				this.increasing = increasing;
				this.field = field;
			}

			public int Compare(AuctionBuyEntry x, AuctionBuyEntry y)
			{
				switch (field)
				{
					case SortField.LEVEL:
						return Order(increasing, Level(x.itemId), Level(y.itemId));
					case SortField.SELLNO:
						return Order(increasing, x.number, y.number);
					case SortField.BUYNO:
						return Order(increasing, x.price, y.price);
				}
				return 0;
			}

			private static int Level(uint itemId)
			{
				Game.Item item = Game.ItemManager.Instance.GetItem(itemId);
				return item != null && item.Base != null ? item.Base.ItemLevel : 0;
			}
		}

		public sealed class AuctionSellComparer : IComparer<ConsignmentInfo>
		{
			private readonly bool increasing;
			private readonly SortField field;

			public AuctionSellComparer(bool increasing, SortField field)
			{
				this.increasing = increasing;
				this.field = field;
			}

			public int Compare(ConsignmentInfo x, ConsignmentInfo y)
			{
				switch (field)
				{
					case SortField.NUMBER:
						return Order(increasing, x.itemInfo.itemData.itemCount, y.itemInfo.itemData.itemCount);
					case SortField.MONEY:
						return Order(increasing, x.price, y.price);
					case SortField.DEADLINE:
						return Order(increasing, x.endTime, y.endTime);
				}
				return 0;
			}
		}

		public sealed class AuctionSortComparer : IComparer<AuctionListing>
		{
			private readonly bool increasing;
			private readonly SortField field;

			public AuctionSortComparer(bool increasing, SortField field)
			{
				this.increasing = increasing;
				this.field = field;
			}

			public int Compare(AuctionListing x, AuctionListing y)
			{
				switch (field)
				{
					case SortField.d:
						return Order(increasing, x.UnitPrice, y.UnitPrice);
					case SortField.e:
						return Order(increasing, x.Units, y.Units);
					case SortField.E:
						return Order(increasing, x.LeftSeconds, y.LeftSeconds);
					case SortField.F:
						return Order(increasing, (long)x.UnitPrice * x.Units, (long)y.UnitPrice * y.Units);
				}
				return 0;
			}
		}
	}
}
