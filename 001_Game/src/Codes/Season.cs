namespace Codes
{
	/// <summary>
	/// Three values numbered 0 to 2, and default(Season) is Value0.
	/// </summary>
	public enum Season
	{
		Value0,

		Value1,

		Value2
	}
}
