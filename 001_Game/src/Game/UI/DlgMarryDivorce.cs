namespace Game.UI
{
    // A page of the marriage tab host (DlgMarryMain), which shows and hides it by its tab.
    public class DlgMarryDivorce : DlgBase<DlgMarryDivorce, DlgMarryDivorceBehaviour>
    {
        public override string fileName
        {
            get { return DlgMarryDefine.DlgMarryDivorce; }
        }

        // Under the host at 0, as the propose page.
        public override int layer
        {
            get { return -1; }
        }
    }
}
