// The mount Strength sub-panel of DlgFunctionRide, shown and hidden with its tab.
namespace Game.UI
{
	public class DlgRideStrength : DlgBase<DlgRideStrength, DlgRideStrengthBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "Ride/DlgRideStrength";
			}
		}
	}
}
