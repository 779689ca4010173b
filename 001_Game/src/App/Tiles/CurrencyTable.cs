using System.Collections.Generic;
using UnityEngine;

namespace App.Tiles
{
	// Purchase prices by key, read once from Resources/config/currency.txt: one price a line,
	// tab-separated key and price.
	public class CurrencyTable
	{
		private const string CurrencyFile = "config/currency";

		public static readonly CurrencyTable instance = new CurrencyTable();

		private Dictionary<string, CurrencyData> rows;

		private CurrencyTable()
		{
		}

		public static CurrencyTable Instance() { return instance; }

		public CurrencyData Find(string key)
		{
			if (null == rows)
			{
				rows = Load();
			}
			CurrencyData row;
			return null != key && rows.TryGetValue(key, out row) ? row : null;
		}

		public CurrencyData Get(string key) { return Find(key); }

		private static Dictionary<string, CurrencyData> Load()
		{
			Dictionary<string, CurrencyData> result = new Dictionary<string, CurrencyData>();
			TextAsset asset = Resources.Load(CurrencyFile) as TextAsset;
			if (null == asset)
			{
				Debug.LogWarning("CurrencyTable: no " + CurrencyFile);
				return result;
			}
			foreach (string line in asset.text.Split('\n'))
			{
				string[] cols = line.TrimEnd('\r').Split('\t');
				int price;
				if (cols.Length >= 2 && int.TryParse(cols[1], out price))
				{
					CurrencyData row = new CurrencyData();
					row.szKey = cols[0];
					row.iBuyCoin = price;
					result[row.szKey] = row;
				}
			}
			return result;
		}
	}
}
