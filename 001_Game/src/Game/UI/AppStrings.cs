using Localization;

namespace Game.UI
{
	// The list-item label keys the power-award dialog writes under (hidden strings).
	public static class AppStrings
	{
		public static string AddBinded { get { return StringTable.PowerAwardNameLabel(); } }
		public static string AddNum { get { return StringTable.PowerAwardNumLabel(); } }
	}
}
