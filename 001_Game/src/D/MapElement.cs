namespace D
{
	public class MapElement
	{
	}
}
