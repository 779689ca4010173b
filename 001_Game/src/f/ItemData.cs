namespace f
{
	public class ItemData
	{
	}
}
