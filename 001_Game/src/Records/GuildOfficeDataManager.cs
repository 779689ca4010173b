using System.Collections.Generic;
using Game;

namespace Records
{
	// The guild offices, read from the main guild authority table (Game.DataGuildauthorityManager) in its order.
	public class GuildOfficeDataManager
	{
		private static readonly GuildOfficeDataManager instance = new GuildOfficeDataManager();

		public static GuildOfficeDataManager getInstance() { return instance; }

		public List<GuildOfficeData> GetOfficeData()
		{
			List<GuildOfficeData> result = new List<GuildOfficeData>();
			foreach (DataGuildauthority row in DataGuildauthorityManager.Instance.DataList)
			{
				GuildOfficeData data = new GuildOfficeData();
				data.id = row.PostID;
				data.name = row.PostName;
				data.des = row.PostIntro;
				result.Add(data);
			}
			return result;
		}
	}
}
