using System.Collections.Generic;
using client.protocol;
using Game;
using Game.Logic;

// The other lineage's activity state, joined to Game.Logic.Activity: run counts come from its ActivityList
// (C2G/G2C ActivityList). Activities that appear or vanish between two lists are kept as new marks per tab.
namespace App.Tiles
{
	public class ActivityManager
	{
		private const int KindEctype = 1;
		private const int KindActivity = 2;

		private static readonly ActivityManager instance = new ActivityManager();

		public List<int> newActivedEctypeMarks = new List<int>();
		public List<int> newActivedActivityMarks = new List<int>();
		public List<int> newUnactivedEctypeMarks = new List<int>();
		public List<int> newUnactivedActivityMarks = new List<int>();
		private readonly List<int> dailyMarks = new List<int>();
		private readonly Dictionary<int, long> bossTimes = new Dictionary<int, long>();
		private readonly Dictionary<uint, CostRecord> counts = new Dictionary<uint, CostRecord>();
		private readonly Dictionary<uint, uint> totals = new Dictionary<uint, uint>();
		private readonly List<global::Gameplay.TeamActivity> daily = new List<global::Gameplay.TeamActivity>();
		private List<ClientActivityInfo> source;

		private ActivityManager()
		{
		}

		public static ActivityManager Instance() { return instance; }
		public static ActivityManager singleton { get { return instance; } }

		// The VIP activity rows: no table of the data holds them, so none (the caller shows no list).
		public List<global::B.ActivityInfo> GetActivityTable() { return null; }

		private void Sync()
		{
			List<ClientActivityInfo> list = Activity.Instance.ActivityList;
			if (list == source)
			{
				return;
			}
			bool first = source == null;
			Dictionary<uint, uint> before = new Dictionary<uint, uint>();
			if (source != null)
			{
				foreach (ClientActivityInfo info in source)
				{
					before[info.m_dwID] = info.m_dwCatergory;
				}
			}
			source = list;
			counts.Clear();
			totals.Clear();
			daily.Clear();
			foreach (ClientActivityInfo info in list)
			{
				CostRecord record = new CostRecord();
				record.ema = info.m_wUsedCount;
				counts[info.m_dwID] = record;
				totals[info.m_dwID] = info.m_wTotalCount;
				global::Gameplay.TeamActivity row = new global::Gameplay.TeamActivity();
				row.ActivityId = info.m_dwID;
				row.UsedCount = info.m_wUsedCount;
				daily.Add(row);
				if (!first && !before.Remove(info.m_dwID))
				{
					Mark(info.m_dwCatergory, (int)info.m_dwID, newActivedEctypeMarks, newActivedActivityMarks, dailyMarks);
				}
			}
			foreach (KeyValuePair<uint, uint> gone in before)
			{
				Mark(gone.Value, (int)gone.Key, newUnactivedEctypeMarks, newUnactivedActivityMarks, null);
			}
		}

		private static void Mark(uint kind, int id, List<int> ectype, List<int> activity, List<int> other)
		{
			List<int> marks = kind == KindEctype ? ectype : (kind == KindActivity ? activity : other);
			if (marks != null && !marks.Contains(id))
			{
				marks.Add(id);
			}
		}

		// Run counts by activity id.
		public Dictionary<uint, CostRecord> GetRunCounts() { Sync(); return counts; }

		// Daily activeness rows.
		public List<global::Gameplay.TeamActivity> GetActivenessRows() { Sync(); return daily; }

		// Activeness: the runs done over all daily rows.
		public int GetActiveness()
		{
			int sum = 0;
			foreach (global::Gameplay.TeamActivity row in GetActivenessRows())
			{
				sum += (int)row.UsedCount;
			}
			return sum;
		}

		// New marks of the dungeon tab and of the event tab.
		public int GetEctypeMarkCount() { Sync(); return newActivedEctypeMarks.Count + newUnactivedEctypeMarks.Count; }
		public int GetActivityMarkCount() { Sync(); return newActivedActivityMarks.Count + newUnactivedActivityMarks.Count; }

		// Boss waits in milliseconds by boss id.
		public Dictionary<int, long> GetBossTimes() { return bossTimes; }

		public List<Core.EctypeInfo> GetEctypes(int kind)
		{
			return Core.EctypeRegistry.Instance().GetEctypes().FindAll(info => info.GetKind() == kind);
		}

		// Runs allowed: the server's total, else the table's count.
		public int GetRunLimit(Core.EctypeInfo info)
		{
			Sync();
			uint total;
			if (totals.TryGetValue((uint)info.GetId(), out total))
			{
				return (int)total;
			}
			return info.GetNeedCount();
		}

		public int GetActivityNum()
		{
			Sync();
			return newActivedEctypeMarks.Count + newActivedActivityMarks.Count + newUnactivedEctypeMarks.Count + newUnactivedActivityMarks.Count + dailyMarks.Count;
		}

		public void ClearActivenessMarks() { dailyMarks.Clear(); }

		public void ClearTabMarks()
		{
			newActivedEctypeMarks.Clear();
			newActivedActivityMarks.Clear();
			newUnactivedEctypeMarks.Clear();
			newUnactivedActivityMarks.Clear();
		}

		// Boss rows come from D.BossConfigManager; no boss marks are kept here.
		public void ClearBossMarks() { }

		// Asks the server for the current list; Activity takes the reply.
		public void SendActivityListRequest()
		{
			Client.Instance.Network.Send(new PtcC2GReq_ActivityList());
		}

		public void Reset()
		{
			source = null;
			ClearTabMarks();
			dailyMarks.Clear();
			bossTimes.Clear();
			counts.Clear();
			totals.Clear();
			daily.Clear();
		}
	}
}
