namespace Dispatch
{
	/// <summary>
	/// Receives an item either to act on it (Dispatch) or only to be told of it (Notify).
	/// </summary>
	public interface IDispatchTarget
	{
		void Dispatch(global::Catalog.ItemInfo item);

		void Notify(global::Catalog.ItemInfo item);
	}

	/// <summary>
	/// Starts at -1, so the default value 0 is Value0, not ValueMinus1.
	/// </summary>
	internal enum ResultCode
	{
		ValueMinus1 = -1,

		Value0,

		Value1,

		Value2
	}
}
