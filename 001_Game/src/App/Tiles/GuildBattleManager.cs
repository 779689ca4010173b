// The other lineage's guild-battle service, joined to the main Game.Logic.GuildBattleManager and
// to the player's guild in Game.Logic.RoleGuild.
namespace App.Tiles
{
	internal sealed class GuildBattleManager
	{
		private static readonly GuildBattleManager instance = new GuildBattleManager();

		private GuildBattleManager()
		{
		}

		public static GuildBattleManager Instance() { return instance; }
		public static GuildBattleManager GetInstance() { return instance; }
		public static GuildBattleManager A() { return instance; }

		// 0 while the player is in no guild.
		public uint GetOwnGuildId()
		{
			client.protocol.PlayerGuildInfo info = Game.Logic.RoleGuild.Instance.PlayerGuildInfo;
			return info != null ? info.m_dwGuildID : 0u;
		}

		public uint GetGuildId() { return GetOwnGuildId(); }

		public void ResetState() { Game.Logic.GuildBattleManager.Instance.Reset(); }
	}
}
