// The ship state the HUD reads: the player's ship line, whether a live ship is in use, and how the
// last move order was given. There is no main counterpart.
namespace App.Tiles
{
	internal sealed class ShipManager
	{
		private static readonly ShipManager instance = new ShipManager();

		private Models.Rating lineNum = Models.Rating.First;
		private bool usedLiveShip;
		private ActionMode actionMode = ActionMode.Move;

		private ShipManager()
		{
		}

		public static ShipManager Instance() { return instance; }
		public static ShipManager GetInstance() { return instance; }
		public static ShipManager A() { return instance; }

		// Rating.First: no ship line.
		public Models.Rating GetLineNum() { return lineNum; }
		public void SetLineNum(Models.Rating value) { lineNum = value; }
		public bool IsUsedLiveShip() { return usedLiveShip; }
		public void SetUsedLiveShip(bool value) { usedLiveShip = value; }
		public void SetActionMode(ActionMode mode) { actionMode = mode; }
		public ActionMode D() { return actionMode; }

		// The HUD ship button: asks for the expedition state, whose reply opens the ship window.
		public void OpenShipWindow(ActionMode mode)
		{
			actionMode = mode;
			Game.Logic.Expedition.Instance.Init(Game.Logic.ExpeditionShipType.Default);
		}
	}
}
