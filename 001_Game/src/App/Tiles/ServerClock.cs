namespace App.Tiles
{
	internal class ServerClock 
	{
	}
}
