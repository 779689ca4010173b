namespace a
{
	public class SoulStatRow
	{
	}
}
