// A transfer area of the current map (Session.GameContext.B()): a rectangle, x from a() to b(),
// z from C() to B(), and c() the map it leads to (0: the map the route names).
namespace Flags
{
	internal class TransferArea
	{
		private float minX;
		private float maxX;
		private float minZ;
		private float maxZ;
		private int targetMapId;

		public float a() { return minX; }
		public float b() { return maxX; }
		public float C() { return minZ; }
		public float B() { return maxZ; }
		public int c() { return targetMapId; }
	}
}
