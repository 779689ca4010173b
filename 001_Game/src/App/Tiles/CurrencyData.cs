namespace App.Tiles
{
	// One purchase price of the currency table: what one unit of a thing costs.
	public class CurrencyData
	{
		public string szKey;
		public int iBuyCoin;

		public int GetCost() { return iBuyCoin; }
	}
}
