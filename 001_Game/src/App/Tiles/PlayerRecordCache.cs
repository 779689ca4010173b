// The other lineage's friend records, joined to the main Game.Logic.RoleRelation lists.
namespace App.Tiles
{
	internal sealed class PlayerRecordCache
	{
		private static readonly PlayerRecordCache instance = new PlayerRecordCache();

		private PlayerRecordCache()
		{
		}

		public static PlayerRecordCache Instance() { return instance; }
		public static PlayerRecordCache GetInstance() { return instance; }
		public static PlayerRecordCache GetSingleton() { return instance; }
		public static PlayerRecordCache A() { return instance; }
		public static PlayerRecordCache singleton { get { return instance; } }

		// A player on the black list.
		public bool IsBlocked(uint playerId)
		{
			foreach (Game.Logic.RelationWrapper wrapper in Game.Logic.RoleRelation.Instance.GetBlackList())
			{
				if (wrapper != null && wrapper.info != null && wrapper.info.m_dwPlayerID == playerId)
				{
					return true;
				}
			}
			return false;
		}

		public void RequestPlayerInfo(string name)
		{
			Game.Logic.RoleRelation.Instance.SendSearchByName(name);
		}
	}
}
