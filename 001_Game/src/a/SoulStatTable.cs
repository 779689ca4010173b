namespace a
{
	public class SoulStatTable
	{
	}
}
