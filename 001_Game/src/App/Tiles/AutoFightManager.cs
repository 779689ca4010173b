namespace App.Tiles
{
	internal class AutoFightManager 
	{
	}
}
