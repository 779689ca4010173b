/*
 * Adapts a DlgMonsterBehaviour to the DlgContianer interface so the view layer can fill a grid of
 * key, title and value cells; each call forwards unchanged to the wrapped behaviour and returns
 * its result.
 */
using Game.Tools;

namespace Game.Tools
{
    class MonsterDlgContainer : DlgContianer
    {
        private DlgMonsterBehaviour m_MonsterDlgBehavior;
        public MonsterDlgContainer(DlgMonsterBehaviour monsterDlgBehavior)
        {
            m_MonsterDlgBehavior = monsterDlgBehavior;
        }

        public bool SetValue(int rowid, int columnid, string value)
        {
            return m_MonsterDlgBehavior.SetValue(rowid, columnid, value);
        }

        public bool SetTitle(int columnid, string value)
        {
            return m_MonsterDlgBehavior.SetTitle(columnid, value);
        }

        public bool SetKeyContent(int rowid, string value)
        {
            return m_MonsterDlgBehavior.SetKey(rowid, value);
        }

        /// <summary>
        /// Rows per page come straight from the behaviour's RowNum; ViewWrapper divides by this
        /// value, so it must be positive.
        /// </summary>
        public int GetPageRowNumber()
        {
            return m_MonsterDlgBehavior.RowNum;
        }

        public int GetPageColumnNumber()
        {
            return m_MonsterDlgBehavior.ColumnNum;
        }

        public void clear()
        {
            m_MonsterDlgBehavior.clear();
        }


    }
}
