namespace App.Tiles
{
	// The quick menu's event-system entry, joined to the main Game.Logic.Activity.
	internal sealed class ActivityService
	{
		private static readonly ActivityService instance = new ActivityService();

		public static ActivityService Instance() { return instance; }

		// Asks for the activity list; its reply opens the activity dialog.
		public void OpenEventSystem() { Game.Logic.Activity.Instance.OpenActivity(Game.Logic.ActivityType.Default); }

		// The event row's feature (its key CachedString2184): asks for the festival, whose reply shows its window.
		public void SendFestivalInfoRequest() { Game.Client.Instance.Network.Send(new client.protocol.PtcC2GReq_FestivalActivityInfo()); }

		// The demon-fall button (reqQueue on the phone): the protocol has no queue request for it, so neutral: the main activity list.
		public void OpenDemonFall() { OpenEventSystem(); }
		public void reqQueue() { OpenDemonFall(); }

		// The ectype just cleared, from the main ectype end (Ectype.SetEctypeStar/SetEctypeTime fill DlgEctypeWin).
		public EctypeRatingInfo GetCurEctypeInfo()
		{
			EctypeRatingInfo info = new EctypeRatingInfo();
			info.rating = Game.UI.DlgEctypeWin.singleton.EctypeStar;
			info.takeTime = Game.UI.DlgEctypeWin.singleton.EctypeTime;
			info.awardMoney = Game.Logic.Ectype.Instance.GetAwardMoney(info.rating);
			info.awardExp = Game.Logic.Ectype.Instance.GetAwardExp(info.rating);
			return info;
		}

		// The clear time that earns the top rating.
		public int GetRatingStandard() { return Game.Logic.Ectype.Instance.GetSSSPassTime(); }

		// Real time at which the rating display ends; no message sets it, so 0: the award may follow at once.
		public float ShowEndTime;
		public float GetShowEndTime() { return ShowEndTime; }
	}
}
