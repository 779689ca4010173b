namespace Game.UI
{
    // UI file names: a dialog's path plus the ".UI" suffix the other dialogs' files carry.
    public static class Util
    {
        public static string GetUIPath(string path)
        {
            return path + ".UI";
        }
    }
}
