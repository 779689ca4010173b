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

		// Opens the feature of an activity named by a hidden key; its meaning is unread, so neutral: the main activity list.
		public void j() { OpenEventSystem(); }

		// The demon-fall button (reqQueue on the phone): the protocol has no queue request for it, so neutral: the main activity list.
		public void OpenDemonFall() { OpenEventSystem(); }
		public void reqQueue() { OpenDemonFall(); }
	}
}
