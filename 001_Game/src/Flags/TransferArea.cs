// A transfer area of the current map (Session.GameContext.GetTransferAreas()): a rectangle, x from GetMinX() to GetMaxX(),
// z from GetMinZ() to GetMaxZ(), and GetTargetMapId() the map it leads to (0: the map the route names).
namespace Flags
{
	internal class TransferArea
	{
		private float minX;
		private float maxX;
		private float minZ;
		private float maxZ;
		private int targetMapId;

		public float GetMinX() { return minX; }
		public float GetMaxX() { return maxX; }
		public float GetMinZ() { return minZ; }
		public float GetMaxZ() { return maxZ; }
		public int GetTargetMapId() { return targetMapId; }
	}
}
