// One activity's run count (ema) and wait in seconds (emb), as ActivityManager keeps it per activity id.
namespace App.Tiles
{
	public class CostRecord
	{
		public int ema;
		public float emb;
	}
}
