namespace App.Tiles
{
	public class ActivityService
	{
	}
}
