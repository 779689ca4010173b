namespace Session
{
	internal class CoordinateFactory 
	{
	}
}
