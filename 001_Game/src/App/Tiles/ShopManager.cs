using System.Collections.Generic;
using client.protocol;
using Game.Logic;

// The other lineage's shop service, joined to the main Game.Logic.ShopCommodityManager: its lists
// are views over that manager's commodity list, which it asks the server for when stale.
namespace App.Tiles
{
	internal sealed class ShopManager
	{
		private static readonly ShopManager instance = new ShopManager();

		public static ShopManager Instance() { return instance; }

		private List<CommodityInfo> Source()
		{
			ShopCommodityManager manager = ShopCommodityManager.Instance;
			if (manager.NeedRefresh)
			{
				manager.SendRequestShopCommodityList();
			}
			return manager.m_ShopCommodityList;
		}

		// The commodity with this id, or null.
		public CommodityEntry GetCommodity(uint commodityId)
		{
			CommodityInfo info = Source().Find(x => x.m_dwID == commodityId);
			return info == null ? null : new CommodityEntry(info);
		}

		// The commodities of a tab (a bit of CommodityEntry.TabMask). The sub-tab index has no field in
		// CommodityInfo to match, so it does not narrow the list.
		public List<CommodityEntry> GetCommodities(int typeMask, int subType)
		{
			List<CommodityEntry> result = new List<CommodityEntry>();
			foreach (CommodityInfo info in Source())
			{
				CommodityEntry entry = new CommodityEntry(info);
				if ((entry.TabMask & typeMask) != 0)
				{
					result.Add(entry);
				}
			}
			return result;
		}

		// Hot commodities (brand 2, as DlgTopUp marks them).
		public List<CommodityEntry> GetHotCommodities()
		{
			List<CommodityEntry> result = new List<CommodityEntry>();
			foreach (CommodityInfo info in Source())
			{
				if (info.m_btBrand == 2)
				{
					result.Add(new CommodityEntry(info));
				}
			}
			return result;
		}
	}
}
