namespace App.Configuration
{
	// A buff row: the main buff data, and for a mount's element buff its land, element and attribute values.
	public class BuffRecord
	{
		public Game.DataBuff Base;
		public int Land;
		public int AppearElement;
		public int[] Attribute = new int[0];

		public int GetAppearElement() { return AppearElement; }
		public int[] GetAttribute() { return Attribute; }

		// The main buff table has no hide flag: every buff it holds is shown.
		public bool IsExhibit() { return Base != null; }

		// The main buff table has no icon column: the icon is named by the buff id.
		public string GetTex() { return Base.BuffID.ToString(); }

		public int GetTimes() { return Base.Time; }
	}
}
