namespace Catalog
{
	/// <summary>
	/// Numbered 0 to 4, and default(Element) is Value0.
	/// </summary>
	public enum Element
	{
		Value0,

		Value1,

		Value2,

		Value3,

		Value4
	}

	public enum Phase
	{
		Value0,

		Value1,

		Value2,

		Value3
	}
}
