namespace Flags
{
	// One buff standing on the local player.
	public class BuffEntry
	{
		private readonly uint buffId;

		public BuffEntry(uint buffId)
		{
			this.buffId = buffId;
		}

		public uint GetBuffID() { return buffId; }
	}
}
