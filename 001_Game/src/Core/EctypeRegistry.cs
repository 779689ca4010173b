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

		public static EctypeRegistry Instance() { return instance; }

		public List<EctypeInfo> GetEctypes()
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
					// An event row (kind B) opens its feature by the key DlgActivity compares: the festival's; a trial (kind A, a
					// building) is entered at the dungeon gate, so its row walks to the gate's npc.
					info.Target = info.Kind == (int)App.Tiles.ActivityKind.B ? Localization.StringTable.CachedString2184()
						: info.Kind == (int)App.Tiles.ActivityKind.A ? GateNpc() : data.EctypeID.ToString();
					info.MaxLevel = int.MaxValue;
					info.OpenDays.Add(7);
					rows.Add(info);
				}
			}
			return rows;
		}

		// The npc whose coming near opens the dungeon world (type 1, PlayerRole.UpdateNpcForTask), where a refused stage
		// entry leads to the trials' confirm box (DlgEctypeCriteria).
		private static string GateNpc()
		{
			DataNpc gate = DataNpcManager.Instance.DataList.Find(npc => npc.NpcType != null && npc.NpcType.Count > 0 && npc.NpcType[0] == 1);
			return (gate != null ? gate.NpcId : 0).ToString();
		}

		public EctypeInfo GetEctype(int id)
		{
			return GetEctypes().Find(info => info.Id == id);
		}

		// By the map (ectype) the activity takes place in.
		public EctypeInfo GetEctypeByMap(int mapId)
		{
			return GetEctypes().Find(info => info.MapId == mapId);
		}
	}
}
