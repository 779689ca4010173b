// The other lineage's award service, joined to the main Game.Logic.Award.
namespace App.Tiles
{
	internal sealed class AwardManager
	{
		private static readonly AwardManager instance = new AwardManager();

		private AwardManager()
		{
		}

		public static AwardManager Instance() { return instance; }
		public static AwardManager A() { return instance; }

		public void Reset() { Game.Logic.Award.Instance.Reset(); }
		public void RefreshAwardState() { Game.Logic.Award.Instance.SetNeedCheckAward(); }
		public bool IsComplete() { return Game.Logic.Award.Instance.CanGetAward(); }
	}
}
