using System.Collections.Generic;

namespace D
{
	// A soul jade merge group: its id (the formula the merge request names) and the item ids it covers.
	public class MagicGroup
	{
		private readonly int id;
		private readonly List<int> memberItemIds;

		public MagicGroup(int id, List<int> memberItemIds)
		{
			this.id = id;
			this.memberItemIds = memberItemIds;
		}

		public int GetId() { return id; }
		public List<int> GetMemberItemIds() { return memberItemIds; }
	}
}
