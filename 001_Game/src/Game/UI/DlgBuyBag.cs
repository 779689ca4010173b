// The buy-more-slots dialog that the storage opens on a locked slot; it keeps which bag level it was opened for.
namespace Game.UI
{
    public class DlgBuyBag : DlgBase<DlgBuyBag, DlgBuyBagBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgBuyBag.UI";
            }
        }

        public Codes.Level BagLevel { get; private set; }

        public void ShowBuyDlg(Codes.Level level)
        {
            BagLevel = level;
            SetVisible(true);
        }
    }
}
