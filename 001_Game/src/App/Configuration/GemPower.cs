namespace App.Configuration
{
	// The cost of inlaying a gem of one level.
	public class GemPower
	{
		public int Level;
		public int Cost;

		public int cost() { return Cost; }
	}
}
