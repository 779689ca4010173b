// The friendly-degree tab of DlgFriendMain, shown and hidden with its tab.
namespace Game.UI
{
    public class DlgFriendlyDegree : DlgBase<DlgFriendlyDegree, DlgFriendlyDegreeBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgFriendlyDegree.UI";
            }
        }
    }
}
