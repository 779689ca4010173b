namespace a
{
	public class SoulLevelTable
	{
	}
}
