// One land of the guild-battle map: its index (0 for the central land, else the camp that owns it),
// the building it stands for, and its name, description and attribute text.
namespace App.Tiles
{
	public class GuildBattleLandInfo
	{
		public int Index;
		public int BuildId;
		public string Name = string.Empty;
		public string Des = string.Empty;
		public string AttDes = string.Empty;
	}
}
