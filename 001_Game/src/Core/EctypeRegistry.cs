using System.Collections.Generic;
using Game;

// The other lineage's activity table, joined to the main one: rows come from Game.DataActivitylistManager
// (activitylist.csv). That table has no level or weekday columns, so every row is open to all levels every day (7).
namespace Core
{
	public class EctypeRegistry
	{
		private static readonly EctypeRegistry instance = new EctypeRegistry();
		private readonly List<EctypeInfo> rows = new List<EctypeInfo>();
		private List<DataActivitylist> source;

		private EctypeRegistry()
		{
		}

		public static EctypeRegistry a() { return instance; }
		public static EctypeRegistry Instance() { return instance; }

		public List<EctypeInfo> B()
		{
			List<DataActivitylist> list = DataActivitylistManager.Instance.DataList;
			if (source != list || rows.Count != list.Count)
			{
				source = list;
				rows.Clear();
				foreach (DataActivitylist data in list)
				{
					EctypeInfo info = new EctypeInfo();
					info.Id = data.ID;
					info.Name = data.Name ?? string.Empty;
					info.Title = info.Name;
					info.Kind = data.Category;
					info.Description = data.IntroText ?? string.Empty;
					info.TeamEnabled = data.CanTeam != 0;
					info.MapId = data.EctypeID;
					// An event row (kind B) opens its feature by the key DlgActivity compares: the festival's.
					info.Target = info.Kind == (int)App.Tiles.ActivityKind.B ? Localization.StringTable.CachedString2184() : data.EctypeID.ToString();
					info.MaxLevel = int.MaxValue;
					info.OpenDays.Add(7);
					rows.Add(info);
				}
			}
			return rows;
		}

		public EctypeInfo A(int id)
		{
			return B().Find(info => info.Id == id);
		}

		// By the map (ectype) the activity takes place in.
		public EctypeInfo O(int mapId)
		{
			return B().Find(info => info.MapId == mapId);
		}
	}
}
