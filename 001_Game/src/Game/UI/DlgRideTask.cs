// The mount Task sub-panel of DlgFunctionRide, shown and hidden with its tab.
namespace Game.UI
{
	public class DlgRideTask : DlgBase<DlgRideTask, DlgRideTaskBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "Ride/DlgRideTask";
			}
		}
	}
}
