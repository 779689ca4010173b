namespace Game.UI
{
	// Text slots of a DlgTeamApplyList row.
	public enum eApplyList
	{
		Name = 0,
		ID = 1
	}
}
