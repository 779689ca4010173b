// The local player's skill-study currency: the bound gold the learn-skill table's second cost is paid in.
namespace Flags
{
	internal sealed partial class GameContext
	{
		public long GetMerit()
		{
			return Game.Logic.RoleBag.Instance.LockedGold;
		}
	}
}
