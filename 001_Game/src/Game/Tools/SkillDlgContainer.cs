/*
 * Forwards DlgContianer calls to a DlgSkillTuneBehavior, exposing its grid size and cell setters
 * in the same way as the monster adapter.
 */
namespace Game.Tools
{
    class SkillDlgContainer : DlgContianer
    {
        private DlgSkillTuneBehavior behavior;

        public SkillDlgContainer(DlgSkillTuneBehavior behavior)
        {
            this.behavior = behavior;
        }

        public bool SetValue(int rowid, int columnid, string value)
        {
            return behavior.SetValue(rowid, columnid, value);
        }

        public bool SetTitle(int columnid, string value)
        {
            return behavior.SetTitle(columnid, value);
        }

        public bool SetKeyContent(int rowid, string value)
        {
            return behavior.SetKey(rowid, value);
        }

        public int GetPageRowNumber()
        {
            return behavior.RowNum;
        }

        /// <summary>
        /// Columns per visible slice; ViewWrapper sizes its property-name array from this and pages
        /// horizontally by it.
        /// </summary>
        public int GetPageColumnNumber()
        {
            return behavior.ColumnNum;
        }

        public void clear()
        {
            behavior.clear();
        }
    }
}
