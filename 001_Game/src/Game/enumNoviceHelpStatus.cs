namespace Game
{
	// Novice help steps that drive the HUD status (NoviceHelpManager.UpdateUIStatus); named by help id.
	public enum enumNoviceHelpStatus
	{
		eHelp1001 = 1001,
		eHelp1013 = 1013,
	}
}
