// The local player's skill side: the skill-study currency (the bound gold the learn-skill table's second cost is paid in) and the cast block.
namespace Flags
{
	internal sealed partial class GameContext
	{
		public long GetMerit()
		{
			return Game.Logic.RoleBag.Instance.LockedGold;
		}

		// Casting is blocked while the main skill logic refuses an attack (being hit, or the role cannot attack).
		public bool IsCastBlocked()
		{
			return !Game.RoleSkillLogic.Instance.CanAttack(0);
		}
	}
}
