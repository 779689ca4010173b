namespace D
{
	public class ItemDatabase
	{
	}
}
