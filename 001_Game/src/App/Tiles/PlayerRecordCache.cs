namespace App.Tiles
{
	internal class PlayerRecordCache 
	{
	}
}
