// One row of the daily activeness list: the activity id (elx) and the runs done today (ely).
namespace Gameplay
{
	public class TeamActivity
	{
		public uint elx;
		public uint ely;
	}
}
