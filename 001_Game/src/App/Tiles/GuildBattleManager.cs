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
		public static GuildBattleManager singleton { get { return instance; } }

		// 0 while the player is in no guild.
		public uint GetOwnGuildId()
		{
			client.protocol.PlayerGuildInfo info = Game.Logic.RoleGuild.Instance.PlayerGuildInfo;
			return info != null ? info.m_dwGuildID : 0u;
		}

		public uint GetGuildId() { return GetOwnGuildId(); }

		// Answer to an invitation into the guild guildId.
		public void GuildReply(uint guildId, bool agree) { Game.Logic.RoleGuild.Instance.SendReqForGuildInviteAgree(guildId, agree); }

		public void ReqSetOffer(uint roleId, byte officeId) { Game.Logic.RoleGuild.Instance.SendReqForGuildAppoint(roleId, officeId, true); }

		public void ResetState() { Game.Logic.GuildBattleManager.Instance.Reset(); }
	}
}
