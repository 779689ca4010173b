using System.Collections.Generic;
using Game;

namespace c
{
	// The other lineage's equipment table, joined to the main one: rows come from Game.DataEquipManager (the shipped pack).
	public class SoulTable
	{
		private static readonly SoulTable instance = new SoulTable();

		private SoulTable()
		{
		}

		public static SoulTable Instance() { return instance; }

		public List<SoulRow> GetAll()
		{
			List<SoulRow> result = new List<SoulRow>();
			foreach (DataEquip row in DataEquipManager.Instance.DataList)
			{
				result.Add(new SoulRow(row));
			}
			return result;
		}

		// Row of the equipment whose item id is given, through the main catalog.
		public SoulRow GetRow(int itemId)
		{
			EquipItem equip = ItemManager.Instance.GetEquip(itemId);
			return equip != null && equip.Equip != null ? new SoulRow(equip.Equip) : null;
		}
	}
}
