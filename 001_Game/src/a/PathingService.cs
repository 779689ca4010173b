namespace a
{
	public class PathingService
	{
	}
}
