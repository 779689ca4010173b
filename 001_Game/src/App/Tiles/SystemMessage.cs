using Game.UI;

namespace App.Tiles
{
    // Platform-side notices shown through the main message box; each line becomes one queued box.
    public static class SystemMessage
    {
        public static void Show(string[] lines)
        {
            foreach (string line in lines)
            {
                Show(line, string.Empty);
            }
        }

        public static void Show(string content, string title)
        {
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.OpenMessageBox(content, title);
        }
    }
}
