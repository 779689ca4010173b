namespace c
{
	public class SoulTable
	{
	}
}
