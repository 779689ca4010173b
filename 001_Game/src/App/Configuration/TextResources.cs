using Game;

namespace App.Configuration
{
	// Texts the launcher-stage dialogs (install, update) show, read from the launcher's own string file.
	internal class TextResources
	{
		private static readonly TextResources instance = new TextResources();

		public static TextResources GetInstance()
		{
			return TextResources.instance;
		}

		public string GetText(string key)
		{
			return LauncherString.Instance.Get(key);
		}
	}
}
