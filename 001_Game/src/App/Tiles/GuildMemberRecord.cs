// One guild member as the other lineage reads it, over the main member list entry (client.protocol.GuildMemberInfo).
namespace App.Tiles
{
	internal sealed class GuildMemberRecord
	{
		private readonly client.protocol.GuildMemberInfo info;

		public GuildMemberRecord(client.protocol.GuildMemberInfo info) { this.info = info; }

		public uint donate { get { return info.m_dwContribution; } }
	}
}
