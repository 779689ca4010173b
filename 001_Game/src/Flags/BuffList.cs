using System.Collections.Generic;

namespace Flags
{
	// The buffs standing on the local player.
	public class BuffList
	{
		private readonly List<BuffEntry> buffs = new List<BuffEntry>();

		public List<BuffEntry> GetBuffList() { return buffs; }
		// Emptied when the player enters the game (GameContext.Reset2).
		public void Clear() { buffs.Clear(); }
	}
}
