namespace F
{
	public class ItemTable
	{
	}
}
