namespace D
{
	// One row of TaskTable: the id of the item it belongs to.
	public class TaskRow
	{
		private readonly int attrId;

		public TaskRow(int attrId)
		{
			this.attrId = attrId;
		}

		public int GetAttrId() { return attrId; }
	}
}
