namespace D
{
	public class MapElementTable
	{
	}
}
