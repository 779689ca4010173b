using System.Collections.Generic;

namespace Dispatch
{
	// The ways to gain power that the power-award dialog lists by level. The main data has no such table,
	// so it holds no rows.
	public class MethodTable
	{
		private static readonly MethodTable instance = new MethodTable();

		private readonly List<MethodEntry> rows = new List<MethodEntry>();

		private MethodTable()
		{
		}

		public static MethodTable GetInstance() { return instance; }

		public List<MethodEntry> GetList() { return rows; }
	}

	// One way to gain power: the levels it shows for (max exclusive), its order, and the help entry
	// (Records.MethodItemData category and place) it points to.
	public class MethodEntry
	{
		private readonly int levelMin;
		private readonly int levelMax;
		private readonly int sequence;
		private readonly int methodType;
		private readonly int methodValue;

		public MethodEntry(int levelMin, int levelMax, int sequence, int methodType, int methodValue)
		{
			this.levelMin = levelMin;
			this.levelMax = levelMax;
			this.sequence = sequence;
			this.methodType = methodType;
			this.methodValue = methodValue;
		}

		public int GetLevelMin() { return levelMin; }
		public int GetLevelMax() { return levelMax; }
		public int GetSequence() { return sequence; }
		public int GetMethodType() { return methodType; }
		public int GetMethodValue() { return methodValue; }
	}
}
