// UI file names of the dialogs that name their prefab through BaseDLL, and the command-text lookup.
namespace Game.UI
{
    public static class BaseDLL
    {
        public const string kDlgQuickMenuBox = "DlgQuickMenuBox.UI";
        public const string kDlgListSfx = "DlgListSfx.UI";
        public const string kDlgKill = "DlgKill.UI";
        public const string kDlgListAct = "DlgListAct.UI";

        public static string GetCommandText(string key)
        {
            return LocalString.Instance.Get(key);
        }
    }
}
