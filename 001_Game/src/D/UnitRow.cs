namespace D
{
	// One row of UnitTable: the id of the item it belongs to.
	public class UnitRow
	{
		private readonly int attrId;

		public UnitRow(int attrId)
		{
			this.attrId = attrId;
		}

		public int GetAttrId() { return attrId; }
	}
}
