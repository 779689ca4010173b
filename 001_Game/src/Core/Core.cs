namespace Core
{
	/// <summary>
	/// Numbered 0 to 6 in order, so a cast int stays in range only for 0 through 6.
	/// </summary>
	public enum SlotKind
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5,

		Value6
	}

	public enum ModeKind
	{
		Value0,

		Value1,

		Value2
	}
}
