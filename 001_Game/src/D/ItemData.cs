namespace D
{
	public class ItemData
	{
	}
}
