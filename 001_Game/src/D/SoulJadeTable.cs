namespace D
{
	public class SoulJadeTable
	{
	}
}
