// The team-finding panel of a team activity: DlgActivity opens it with the selected activity.
namespace Game.UI
{
	public class DlgActivityTeamFind : DlgBase<DlgActivityTeamFind, DlgActivityTeamFindBehaviour>
	{
		private Core.EctypeInfo activity;

		public override string fileName
		{
			get
			{
				return "DlgActivityTeamFind";
			}
		}

		public Core.EctypeInfo Activity { get { return activity; } }

		public void Show(Core.EctypeInfo ectype)
		{
			activity = ectype;
			SetVisible(true);
		}

		// The team list follows the player's level: redrawn while shown.
		public void RefreshList()
		{
			if (Prepared && IsVisible())
			{
				Refresh();
			}
		}
	}
}
