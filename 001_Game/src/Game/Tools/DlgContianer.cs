namespace Game.Tools
{
    // A grid dialog that a ViewWrapper pages a ModifyTabel into.
    interface DlgContianer
    {
        bool SetValue(int rowid, int columnid, string value);
        bool SetTitle(int columnid, string value);
        bool SetKeyContent(int rowid, string value);
        int GetPageRowNumber();
        int GetPageColumnNumber();
        void clear();
    }
}
