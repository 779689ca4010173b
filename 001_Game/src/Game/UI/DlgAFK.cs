// The away-from-keyboard (hang-up) dialog that the HUD, the quick menu, chat links and the help entries open.
namespace Game.UI
{
    public class DlgAFK : DlgBase<DlgAFK, DlgAFKBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgAFK.UI";
            }
        }
    }
}
