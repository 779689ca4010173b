using System.Collections.Generic;
using Game;

// The store's products for PlayerWallet, read from the main recharge table (Game.DataRechargeManager):
// the product code, the code of the other store build and the price. The id is the row's place in the table.
namespace App.Tiles
{
	public class ItemDatabase2
	{
		private static readonly ItemDatabase2 instance = new ItemDatabase2();

		public static ItemDatabase2 GetInstance() { return instance; }

		public List<ItemRecord> GetItems()
		{
			List<DataRecharge> rows = DataRechargeManager.Instance.DataList;
			List<ItemRecord> items = new List<ItemRecord>(rows.Count);
			for (int i = 0; i < rows.Count; i++)
			{
				items.Add(new ItemRecord(i, rows[i]));
			}
			return items;
		}

		public ItemRecord GetItem(int id)
		{
			List<DataRecharge> rows = DataRechargeManager.Instance.DataList;
			return id >= 0 && id < rows.Count ? new ItemRecord(id, rows[id]) : null;
		}
	}

	public class ItemRecord
	{
		private readonly int id;
		private readonly DataRecharge row;

		public ItemRecord(int id, DataRecharge row)
		{
			this.id = id;
			this.row = row;
		}

		public int GetId() { return id; }
		public string GetProductCode() { return row.ProductID; }
		public string GetAltProductCode() { return row.ProductIDHD; }
		public int GetPrice() { return row.RechargeMoney; }
	}
}
