// The other names under which callers reach the one local-player context.
namespace Flags
{
	internal sealed partial class GameContext
	{
		public static GameContext Instance
		{
			get { return instance; }
		}

		public static GameContext singleton
		{
			get { return instance; }
		}

		public static GameContext i()
		{
			return instance;
		}

		public static GameContext GetMainPlayer()
		{
			return instance;
		}

		public static GameContext GetPlayer()
		{
			return instance;
		}

		public static GameContext GetLocalPlayer()
		{
			return instance;
		}
	}
}
