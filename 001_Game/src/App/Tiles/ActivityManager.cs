namespace App.Tiles
{
	internal class ActivityManager 
	{
	}
}
