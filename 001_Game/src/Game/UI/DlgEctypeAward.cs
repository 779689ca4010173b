// The ectype award screen that follows the rating screen (DlgEctypeRating opens it once the rating display ends).
namespace Game.UI
{
    public class DlgEctypeAward : DlgBase<DlgEctypeAward, DlgEctypeAwardBehaviour>
    {
        public override string fileName { get { return "DlgEctypeAward.UI"; } }
    }
}
