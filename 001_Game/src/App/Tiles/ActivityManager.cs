namespace App.Tiles
{
	public class ActivityManager
	{
	}
}
