using System.Collections.Generic;
using Game;

namespace c
{
	// The other lineage's equipment table, joined to the main one: rows come from Game.DataEquipManager (the shipped pack).
	public class EquipTable
	{
		private static readonly EquipTable instance = new EquipTable();

		private EquipTable()
		{
		}

		public static EquipTable Instance() { return instance; }

		public List<EquipRow> GetAll()
		{
			List<EquipRow> result = new List<EquipRow>();
			foreach (DataEquip row in DataEquipManager.Instance.DataList)
			{
				result.Add(new EquipRow(row));
			}
			return result;
		}

		// Row of the equipment whose item id is given, through the main catalog.
		public EquipRow GetRow(int itemId)
		{
			EquipItem equip = ItemManager.Instance.GetEquip(itemId);
			return equip != null && equip.Equip != null ? new EquipRow(equip.Equip) : null;
		}
	}
}
