using System.Collections.Generic;
using Game;

namespace a
{
	// A title row of the main title table (Game.DataTitle) under the names the title screen uses.
	public class TitleConfig
	{
		private readonly DataTitle row;
		private List<string> attributeNames;
		private List<int> attributeValues;

		public TitleConfig(DataTitle row)
		{
			this.row = row;
		}

		public int GetId() { return row.ID; }
		public string GetName() { return row.TitleName; }
		public int GetClassId() { return row.ClassType; }
		public string GetClassName() { return row.ClassName; }
		public int GetSortOrder() { return row.TitleLevel; }
		public string GetPropertyText() { return row.Condition; }

		public List<string> GetAttributeNames()
		{
			if (attributeNames == null)
			{
				attributeNames = new List<string> { row.Attr1, row.Attr2, row.Attr3, row.Attr4, row.Attr5 };
			}
			return attributeNames;
		}

		public List<int> GetAttributeValues()
		{
			if (attributeValues == null)
			{
				attributeValues = new List<int> { row.AttrValue1, row.AttrValue2, row.AttrValue3, row.AttrValue4, row.AttrValue5 };
			}
			return attributeValues;
		}
	}
}
