namespace F
{
	public class ItemTemplate
	{
	}
}
