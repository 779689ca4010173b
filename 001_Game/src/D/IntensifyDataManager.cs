namespace D
{
	public class IntensifyDataManager
	{
	}
}
