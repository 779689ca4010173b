// The mount SkillStudy sub-panel of DlgFunctionRide, shown and hidden with its tab.
namespace Game.UI
{
	public class DlgRideSkillStudy : DlgBase<DlgRideSkillStudy, DlgRideSkillStudyBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "Ride/DlgRideSkillStudy";
			}
		}
	}
}
