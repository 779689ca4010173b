using System.Collections.Generic;

namespace D
{
	// A grail recipe: the materials it takes and the items it makes.
	public class GrailConfig
	{
		private readonly int id;
		private readonly string name;
		private readonly List<int> materialItemIds;
		private readonly int materialCount;
		private readonly List<int> resultItemIds;

		public GrailConfig(int id, string name, List<int> materialItemIds, int materialCount, List<int> resultItemIds)
		{
			this.id = id;
			this.name = name;
			this.materialItemIds = materialItemIds;
			this.materialCount = materialCount;
			this.resultItemIds = resultItemIds;
		}

		public int GetId() { return id; }
		public string GetName() { return name; }
		public List<int> GetMaterialItemIds() { return materialItemIds; }
		public int GetMaterialCount() { return materialCount; }
		public List<int> GetResultItemIds() { return resultItemIds; }
	}
}
