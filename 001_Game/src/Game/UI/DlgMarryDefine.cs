namespace Game.UI
{
	// Names the marriage dialogs use: their UI files, message keys and the default flower count.
	public static class DlgMarryDefine
	{
		public const string DlgMarryMain = "GameSystem/DlgMarryMain";
		public const string DlgMarryPropose = "GameSystem/DlgMarryPropose";
		public const string DlgMarry = "GameSystem/DlgMarry";
		public const string DlgMarryEnter = "GameSystem/DlgMarryEnter";
		public const string DlgMarryAward = "GameSystem/DlgMarryAward";
		public const string DlgMarryDivorce = "GameSystem/DlgMarryDivorce";

		public const string kszMarryProposeTitle = "Marry_Propose_Title";
		public const string kszMarryProposeContent = "Marry_Propose_Content";
		public const string kszMarryProposeErrorDes1 = "Marry_Propose_Error_Des1";
		public const string kszMarryProposeErrorDes2 = "Marry_Propose_Error_Des2";
		public const string kszMarryProposeErrorDes3 = "Marry_Propose_Error_Des3";
		public const string kszMarryProposeErrorDes4 = "Marry_Propose_Error_Des4";
		public const string kszMarrySendFlowers4 = "Marry_SendFlowers4";
		// The flower count the send dialog starts at (the number dialog's minimum).
		public const string kszMarrySendFlowerNum = "1";
	}
}
