// The other lineage's title service, joined to the main Game.Logic.RoleTitle (title 0 = none worn).
namespace B
{
	internal sealed class TitleManager
	{
		private static readonly TitleManager instance = new TitleManager();

		private TitleManager()
		{
		}

		public static TitleManager GetInstance() { return instance; }
		public static TitleManager Instance() { return instance; }

		public void RequestEquipTitle(uint titleId)
		{
			Game.Logic.RoleTitle.Instance.SendReqForSetCurtitle((byte)titleId);
		}

		public void RequestUnequipTitle()
		{
			Game.Logic.RoleTitle.Instance.SendReqForSetCurtitle(0);
		}
	}
}
