using System.Collections.Generic;

namespace Game.UI
{
    // One quick-menu entry: its function id (DlgQuickMenuBox.E_FUNC_TYPE), name, icon sprite and the level that unlocks it.
    public class MenuEntryData
    {
        public int id;
        public string strName;
        public string iconID;
        public int OpenLevel;
    }

    // The quick-menu entries in menu order.
    public class MenuEntryRepository
    {
        private static readonly MenuEntryRepository instance = new MenuEntryRepository();
        private readonly List<MenuEntryData> infos = new List<MenuEntryData>();

        public static MenuEntryRepository Instance() { return instance; }

        public List<MenuEntryData> Infos { get { return infos; } }
    }
}
