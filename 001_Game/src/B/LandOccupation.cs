// The guild holding a guild-battle land, with its score and best damage.
namespace B
{
	public class LandOccupation
	{
		public string guildName = string.Empty;
		public int score;
		public int dps;
	}
}
