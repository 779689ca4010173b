namespace Game.UI
{
    // The role screen's fashion tab, shown and hidden by DlgFunctionRole.
    public class DlgFashion : DlgBase<DlgFashion, DlgFashionBehaviour>
    {
        public override string fileName
        {
            get { return "DlgFashion.UI"; }
        }
    }
}
