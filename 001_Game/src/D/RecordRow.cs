namespace D
{
	// One row of RecordTable: the id of the item it belongs to.
	public class RecordRow
	{
		private readonly int attrId;

		public RecordRow(int attrId)
		{
			this.attrId = attrId;
		}

		public int GetAttrId() { return attrId; }
	}
}
