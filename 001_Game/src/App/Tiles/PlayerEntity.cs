// One row of a leaderboard page (PlayerManager, DlgRankingList): the player, name, profession, level
// (or the ranked value) and a time in seconds since 1970.
namespace App.Tiles
{
	public class PlayerEntity
	{
		public uint PlayerId;
		public string szChaName;
		public byte oProfession;
		public uint oLevel;
		public uint u32Time;

		// The dialog's name for PlayerId.
		public uint u32Id { get { return PlayerId; } }

		public static PlayerEntity Read(global::Catalog.ItemInfo stream)
		{
			PlayerEntity e = new PlayerEntity();
			stream.Read(out e.PlayerId);
			stream.Read(out e.szChaName);
			stream.Read(out e.oProfession);
			stream.Read(out e.oLevel);
			stream.Read(out e.u32Time);
			return e;
		}
	}
}
