namespace a
{
	public class SoulLevelRow
	{
	}
}
