using System.Collections.Generic;

namespace App.Configuration
{
	// One line of a free talk (DlgFreeTalk): speaker side (0 left, else right), speaker name, words, portrait,
	// whether the player speaks it, the reply options and the id of the line that follows (0 for none).
	public class MissionConversation
	{
		public int Id;
		public int isMale;
		public string Name = string.Empty;
		public string Script = string.Empty;
		public string HeadName = string.Empty;
		public bool isPlayer;
		public List<string> Options = new List<string>();
		public int NextScript;

		public static MissionConversationManager MgrSingleton { get { return MissionConversationManager.Instance; } }
	}

	// The free-talk lines by id. The main lineage ships no talk table, so it stays empty and no line is found.
	public class MissionConversationManager
	{
		private static readonly MissionConversationManager instance = new MissionConversationManager();
		private readonly Dictionary<int, MissionConversation> lines = new Dictionary<int, MissionConversation>();

		public static MissionConversationManager Instance { get { return instance; } }

		public MissionConversation GetMisConversation(int id)
		{
			MissionConversation line;
			return lines.TryGetValue(id, out line) ? line : null;
		}
	}
}
