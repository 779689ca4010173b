namespace Session
{
	public class CoordinateFactory
	{
	}
}
