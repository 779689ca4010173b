namespace c
{
	public class SoulRow
	{
	}
}
