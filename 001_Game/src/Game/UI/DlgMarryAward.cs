namespace Game.UI
{
    // A page of the marriage tab host (DlgMarryMain), which shows and hides it by its tab.
    public class DlgMarryAward : DlgBase<DlgMarryAward, DlgMarryAwardBehaviour>
    {
        public override string fileName
        {
            get { return DlgMarryDefine.DlgMarryAward; }
        }

        // Under the host at 0, as the propose page.
        public override int layer
        {
            get { return -1; }
        }
    }
}
