namespace D
{
	// An element of a map (a gate, a barrier) that the server opens or closes by its index.
	public class MapElement
	{
		private readonly int index;

		public MapElement(int index)
		{
			this.index = index;
		}

		public int GetIndex() { return index; }
	}
}
