namespace Gameplay2
{
	/// <summary>
	/// Numbering starts at 1, so default(ItemKind) is 0, which matches no named member.
	/// </summary>
	public enum ItemKind
	{
		Value1 = 1,

		Value2,

		Value3,

		Value4,

		Value5,

		Value6
	}

	public enum Rarity
	{
		Value0,

		Value1,

		Value2
	}

	public enum Category
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4
	}

	public enum Stage
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5,

		Value6,

		Value7,

		Value8
	}

	public enum Tier
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5
	}

	public enum Faction
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4
	}

	public enum Channel
	{
		Value0,

		Value1,

		// The pet-feed dialog's names (feed all, feed one), in declaration order.
		All = Value0,

		One = Value1
	}

	public enum Mission
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4
	}

	public enum Weather
	{
		Value0,

		Value1
	}

	public enum Difficulty
	{
		Value0,

		Value1,

		Value2,

		Value3
	}

	public enum Visibility
	{
		Value0,

		Value1
	}

	public enum Slot
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5,

		Value6
	}

	public enum Action2
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5
	}

	public enum Event
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5,

		Value6,

		Value7,

		Value8,

		Value9
	}

	public enum Direction
	{
		Value0,

		Value1,

		Value2
	}

	public enum Layer
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4
	}

	/// <summary>
	/// ValueMinus1 is -1, so the members run from -1 to 15 and the default value 0 is Value0.
	/// </summary>
	public enum Status
	{
		ValueMinus1 = -1,

		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5,

		Value6,

		Value7,

		Value8,

		Value9,

		Value10,

		Value11,

		Value12,

		Value13,

		Value14,

		Value15
	}

	public enum Source
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5,

		Value6
	}

	/// <summary>
	/// Each member is a distinct power of two, so members can be OR-combined without clashing. For
	/// example, Value1 | Value4 is 5, and both bits can be tested back out.
	/// </summary>
	public enum Permission
	{
		Value1 = 1,

		Value2 = 2,

		Value4 = 4,

		Value8 = 8,

		Value16 = 16,

		Value32 = 32,

		Value64 = 64,

		Value128 = 128,

		Value256 = 256,

		Value512 = 512
	}

	public enum Target
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5,

		Value6,

		Value7
	}

	public enum Reward
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5
	}

	public enum Trigger
	{
		Value0,

		Value1
	}

	public enum Ability
	{
		Value0,

		Value1,

		Value2,

		Value3
	}

	public enum Effect
	{
		Value0,

		Value1
	}

	public enum Region
	{
		Value0,

		Value1,

		Value2,

		Value3
	}

	public enum Sequence
	{
		Value0,

		Value1,

		Value2,

		Value3
	}

	public enum Skill
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5,

		Value6,

		Value7,

		Value8
	}

	public enum Modifier
	{
		Value0,

		Value1,

		Value2,

		Value3
	}

	public enum Costume
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4
	}

	public enum Mode
	{
		Value0,

		Value1,

		Value2
	}

	public enum Resource
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4,

		Value5,

		Value6,

		Value7,

		Value8,

		Value9,

		Value10,

		Value11
	}

	/// <summary>
	/// Numbered 0 to 3 in declaration order, so reordering members changes their stored numbers.
	/// </summary>
	public enum Priority
	{
		Value0,

		Value1,

		Value2,

		Value3
	}
}
