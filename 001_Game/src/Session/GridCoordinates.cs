namespace Session
{
	internal class GridCoordinates 
	{
	}
}
