namespace Game.UI
{
    // A page of the marriage tab host (DlgMarryMain), which shows and hides it by its tab.
    public class DlgMarry : DlgBase<DlgMarry, DlgMarryBehaviour>
    {
        public override string fileName
        {
            get { return DlgMarryDefine.DlgMarry; }
        }

        // Under the host at 0, as the propose page.
        public override int layer
        {
            get { return -1; }
        }
    }
}
