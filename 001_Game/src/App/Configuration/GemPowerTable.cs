using System.Collections.Generic;

namespace App.Configuration
{
	// Inlay costs by gem level. The main data has no such table, so it holds no rows.
	public sealed class GemPowerTable
	{
		private static readonly GemPowerTable instance = new GemPowerTable();
		private readonly Dictionary<int, GemPower> byLevel = new Dictionary<int, GemPower>();

		public static GemPowerTable GetInstance() { return instance; }

		public GemPower GetByLevel(int level)
		{
			GemPower power;
			return byLevel.TryGetValue(level, out power) ? power : null;
		}
	}
}
