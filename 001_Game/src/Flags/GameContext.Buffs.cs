// The buffs standing on the local player.
namespace Flags
{
	internal sealed partial class GameContext
	{
		private readonly BuffList buffMgr = new BuffList();

		public BuffList GetBuffMgr() { return buffMgr; }
	}
}
