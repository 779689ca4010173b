namespace App.Tiles
{
	// The rating of the ectype just cleared as DlgEctypeRating shows it: grade (stars), clear time and base awards.
	public class EctypeRatingInfo
	{
		public uint rating;
		public uint takeTime;
		public int awardMoney;
		public int awardExp;
	}
}
