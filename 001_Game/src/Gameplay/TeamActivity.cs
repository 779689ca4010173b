// One row of the daily activeness list: the activity id (ActivityId) and the runs done today (UsedCount).
namespace Gameplay
{
	public class TeamActivity
	{
		public uint ActivityId;
		public uint UsedCount;
	}
}
