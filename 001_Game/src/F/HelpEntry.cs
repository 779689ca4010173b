namespace F
{
	public class HelpEntry
	{
	}
}
