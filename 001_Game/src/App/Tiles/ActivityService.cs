namespace App.Tiles
{
	// The quick menu's event-system entry, joined to the main Game.Logic.Activity.
	internal sealed class ActivityService
	{
		private static readonly ActivityService instance = new ActivityService();

		public static ActivityService Instance() { return instance; }
		public static ActivityService g() { return instance; }

		// Asks for the activity list; its reply opens the activity dialog.
		public void OpenEventSystem() { Game.Logic.Activity.Instance.OpenActivity(Game.Logic.ActivityType.Default); }
	}
}
