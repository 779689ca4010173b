namespace Game.UI
{
	// Names the board-game dialogs use: their UI files, sprite and control names, currency key and
	// message keys ("#{id}" as the text tables key them).
	public static class DlgRichDefine
	{
		public const string sStrDlgRichPath = "DlgRich.UI";
		// Dice face sprites are this plus the face, "Dice0" the blank one.
		public const string sStrTextureDice = "Dice";
		public const string sStrProgressName = "ProgressBar";
		public const string sStrLabelName = "Label";
		public const string sStrCurrencyMoney = "Money";
		public const string sStrMessage10001 = "#{10001}";
		public const string sStrMessage10006 = "#{10006}";
		public const string sStrMessage10007 = "#{10007}";
		public const string sStrMessage10010 = "#{10010}";
		public const string sStrMessage10011 = "#{10011}";
	}

	public static class DlgRichBuyDefine
	{
		public const string sStrDlgRichBuyPath = "DlgRichBuy.UI";
	}

	public static class DlgRichInfoDefine
	{
		public const string sStrDlgRichInfoPath = "DlgRichInfo.UI";
	}
}
