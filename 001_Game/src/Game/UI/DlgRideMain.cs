// The mount Main sub-panel of DlgFunctionRide, shown and hidden with its tab.
namespace Game.UI
{
	public class DlgRideMain : DlgBase<DlgRideMain, DlgRideMainBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "Ride/DlgRideMain";
			}
		}
	}
}
