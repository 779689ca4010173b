namespace a
{
	internal class PathingService 
	{
	}
}
