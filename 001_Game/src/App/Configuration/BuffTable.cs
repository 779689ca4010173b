using System.Collections.Generic;

namespace App.Configuration
{
	// Buff rows. The main buff table has no mount element rows, so that list stays empty.
	public sealed class BuffTable
	{
		private static readonly BuffTable instance = new BuffTable();
		private readonly List<BuffRecord> ridepetRevise = new List<BuffRecord>();

		private readonly Dictionary<int, BuffRecord> records = new Dictionary<int, BuffRecord>();

		public static BuffTable GetInstance() { return instance; }
		public static BuffTable Instance() { return instance; }

		// The row of a buff id over the main buff table; null when the table has no such buff.
		public BuffRecord GetBuffIni(int buffId)
		{
			BuffRecord record;
			if (!records.TryGetValue(buffId, out record))
			{
				Game.DataBuff row = Game.DataBuffManager.Instance.GetDataByBuffID(buffId);
				if (row == null)
					return null;
				record = new BuffRecord { Base = row };
				records[buffId] = record;
			}
			return record;
		}


		public List<BuffRecord> GetRidepetAppearElementData(int land)
		{
			return ridepetRevise.FindAll(r => r.Land == land);
		}
	}
}
