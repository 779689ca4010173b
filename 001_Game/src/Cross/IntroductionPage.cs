namespace Cross
{
	// The screen state appended when the player declines the introduction (user agreement): the
	// introduction page stays the next screen.
	public class IntroductionPage
	{
	}
}
