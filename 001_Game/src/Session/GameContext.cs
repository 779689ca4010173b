// The scene context of the other lineage: the map the player stands on and a few session switches.
namespace Session
{
	internal sealed class GameContext
	{
		private static readonly GameContext instance = new GameContext();

		private int mapId;
		private int afkExitNpcId;
		private int autoFightState;
		private uint followRoleId;
		private bool debugMode;
		private bool shadowsEnabled;
		private readonly System.Collections.Generic.List<global::Flags.TransferArea> transferAreas = new System.Collections.Generic.List<global::Flags.TransferArea>();

		private GameContext()
		{
		}

		public static GameContext Instance() { return instance; }
		public static GameContext GetInstance() { return instance; }
		public static GameContext GetSingleton() { return instance; }
		public static GameContext Current() { return instance; }

		public int GetMapId() { return mapId; }
		public int GetCurMapID() { return mapId; }
		public void SetMapId(int id) { mapId = id; }
		// The current map's transfer areas (Flags.GameContext walks to and checks them).
		public System.Collections.Generic.List<global::Flags.TransferArea> GetTransferAreas() { return transferAreas; }

		public int GetAfkExitNpcId() { return afkExitNpcId; }
		public void SetAfkExitNpcId(int id) { afkExitNpcId = id; }

		public int GetAutoFightState() { return autoFightState; }
		public void SetAutoFightState(int state) { autoFightState = state; }

		// Without an id: stop following anyone.
		public void SetFollowRole()
		{
			followRoleId = 0;
		}

		public void SetDebugMode(bool value) { debugMode = value; }

		public bool ShadowsEnabled() { return shadowsEnabled; }
		public void SetShadowsEnabled(bool value) { shadowsEnabled = value; }
	}
}
