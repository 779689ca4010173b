// An owned title as the title screen reads it, made from the main title list's node (Game.Logic.RoleTitle).
namespace B
{
	public class TitleData
	{
		public uint TitleId { get; private set; }
		// End time in seconds since 1970 (UTC); 0 = no expiry.
		public uint ExpireTime { get; private set; }
		// Titles in the owned list are granted by the server, so they are always received.
		public bool IsReceived { get { return true; } }
		public bool bjf { get { return IsReceived; } }

		public TitleData(client.protocol.TitleNode node)
		{
			TitleId = node.m_btTitleID;
			ExpireTime = node.m_dwEndTime;
		}
	}
}
