using client.protocol;
using Game;
using Game.Logic;

// The other lineage's shop commodity, a view over the main client.protocol.CommodityInfo that
// Game.Logic.ShopCommodityManager keeps.
namespace App.Tiles
{
	internal sealed class CommodityEntry
	{
		private readonly CommodityInfo info;

		public CommodityEntry(CommodityInfo info)
		{
			this.info = info;
		}

		public CommodityInfo Info { get { return info; } }

		// Commodity id.
		public uint Id { get { return info.m_dwID; } }

		// Item the commodity sells.
		public uint ItemId { get { return info.m_dwItemId; } }

		// Base price.
		public uint Price { get { return info.m_dwPrice; } }

		// Discount percent of the base price.
		public uint Rebate { get { return info.m_dwRebate; } }

		// Paid in bound gold.
		public bool IsBindGold { get { return info.m_btBindGold == 1; } }

		// Tab mask: one bit per goods type (DlgShop.enumCommodityType).
		public int TabMask { get { return info.m_dwGoodsType < 31u ? 1 << (int)info.m_dwGoodsType : 0; } }

		// The limit in force, in DlgTopUp's order: once in a lifetime, per day, per week.
		public uint C
		{
			get
			{
				if (info.m_btBuyOnce == 1)
				{
					return 1u;
				}
				return info.m_dwDayLimit != 0 ? info.m_dwDayLimit : info.m_dwWeekLimit;
			}
		}

		// Buyable now: the VIP level and the purchase limits as the main shop checks them.
		public bool eyk
		{
			get
			{
				if (PlayerRole.Instance.VipLv < info.m_btNeedVipLv)
				{
					return false;
				}
				return ShopCommodityManager.Instance.GetMaxBuyCount(info, false) > 0;
			}
		}

		// Commodity note: CommodityInfo carries none.
		public string Note { get { return string.Empty; } }
	}
}
