namespace Game.UI
{
	// The result popup's file and the names of its success and failure effect children.
	public partial class DlgSuccess
	{
		private const string DlgSuccess_Prefab_Path = "DlgSuccess.UI";
		private const string DlgSuccess_Success = "Success";
		private const string DlgSuccess_Failure = "Failure";
	}
}
