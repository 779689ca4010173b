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

		// The revive prompt stands only while the local player is dead.
		public bool CanDisplayRevivalDlg()
		{
			return IsDead();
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

		public static GameContext Player() { return instance; }
		public static GameContext GetRoleData() { return instance; }

		// The local player's own id: a pet's owner id equals it.
		public uint GroupId() { return Id; }

		// PK mode is on while the main role's PK protection is off.
		public bool IsPKMode
		{
			get { return !Game.PlayerRole.Instance.PKProtect; }
		}
	}
}
