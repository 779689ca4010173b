namespace App.Tiles
{
	internal class ActivityService 
	{
	}
}
