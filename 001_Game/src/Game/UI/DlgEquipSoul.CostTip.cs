using log4net;

namespace Game.UI
{
    public partial class DlgEquipSoul
    {
        private static readonly ILog mLog = LogManager.GetLogger(typeof(DlgEquipSoul));

        // The rate and cost labels follow the slots and the boost level.
        private void UpdateCostTip()
        {
            UpdateRateInfo();
        }
    }
}
