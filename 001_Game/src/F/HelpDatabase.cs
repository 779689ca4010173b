namespace F
{
	public class HelpDatabase
	{
	}
}
