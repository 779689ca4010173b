using System.Collections.Generic;

namespace a
{
	// One mount tier's config: star level, model path and display, skill book slots, land and element, base attributes.
	public class RideConfig
	{
		public int Id;
		public int StarLv;
		public string ResPath = string.Empty;
		public float DisplayAngle;
		public float DisplayScale;
		public float DisplayOffsetX;
		public float DisplayOffsetY;
		public int[] SkillSlots = new int[0];
		public int Land;
		public int AppearElement;
		public Dictionary<string, int> Attributes = new Dictionary<string, int>();

		public int GetStarLv() { return StarLv; }
		public string GetResPath() { return ResPath; }
		public float GetDisplayAngle() { return DisplayAngle; }
		public float GetDisplayScale() { return DisplayScale; }
		public float GetDisplayOffsetX() { return DisplayOffsetX; }
		public float GetDisplayOffsetY() { return DisplayOffsetY; }
		public int[] GetSkillSlots() { return SkillSlots; }
		public int GetLand() { return Land; }
		public int GetAppearElement() { return AppearElement; }
	}
}
