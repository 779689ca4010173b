// The drop service of the other lineage; its reset (Chat's developer command) is the main
// Game.DropPackManager's.
namespace a
{
	internal sealed class DropService
	{
		private static readonly DropService instance = new DropService();

		private DropService()
		{
		}

		public static DropService Instance() { return instance; }

		public void Reset() { Game.DropPackManager.Instance.Reset(); }
	}
}
