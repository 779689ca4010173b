/*
 * Pages a ModifyTabel through a fixed-size dialog grid, vertically by rows and horizontally by
 * column slices. The constructor derives page counts from the table and container sizes.
 * SetDescription maps the current slice of column names to view slots and titles, and SetContent
 * uses that map to send each value to its cell. Navigation methods change PageId or VertViewId,
 * clear the container and pass this wrapper to the table's ShowData.
 */
using System.Collections.Generic;

namespace Game.Tools
{
    internal class ViewWrapper
    {
        public static string EmptyTitle = "Empty";
        public static string EmptyContent = "X";
        public ModifyTabel m_ModifyTable { get; private set; }

        private DlgContianer m_container;
        private Dictionary<string, int> m_PropertyIdxDict = new Dictionary<string, int>();
        private string[] m_PropertyNames;

        public ViewWrapper(DlgContianer container, ModifyTabel modifyTable)
        {
            m_container = container;
            m_ModifyTable = modifyTable;
            PageId = 0;
            VertViewId = 0;
            PageRowNumber = container.GetPageRowNumber();
            PageColumnNum = container.GetPageColumnNumber();

			// Ceiling division: 25 table rows at 10 per page gives (25 + 9) / 10 = 3 pages; a zero
			// row or column count from the container makes these divisions throw.
			PageNum = (modifyTable.GetRowNumbetr() + PageRowNumber - 1) / PageRowNumber;
			PageVertViewNum = (modifyTable.GetColumnNumber() + PageColumnNum - 1) / PageColumnNum;
        }

        public bool show()
        {
            m_container.clear();
            return m_ModifyTable.ShowData(this);
        }

        /// <summary>
        /// Only names whose index falls in the current vertical slice get a slot; with 4 columns
        /// per view and VertViewId 1, desc[4..7] go to slots 0..3. Duplicate names in that slice
        /// make Dictionary.Add throw.
        /// </summary>
        public void SetDescription(string[] desc)
        {
            m_PropertyIdxDict.Clear();
            m_PropertyNames = new string[PageColumnNum];
            m_PropertyIdxDict = new Dictionary<string, int>();
            var NodeNum = 0;

            for (int i = 0; i < desc.Length; i++)
            {
                if (i >= VertViewId * PageColumnNum && i < (VertViewId + 1) * PageColumnNum)
                {
                    var viewId = i - VertViewId * PageColumnNum;
                    m_PropertyNames[viewId] = desc[i];

                    m_PropertyIdxDict.Add(m_PropertyNames[viewId], viewId);
                    m_container.SetTitle(viewId, desc[i]);
                    ++NodeNum;
                }
            }

            // Visible names fill slots 0..NodeNum-1 with no gaps, so the remaining slots get
            // numbered placeholder keys titled EmptyTitle; with 6 names and slice 1 of width 4,
            // slots 2 and 3 are padded.
            for (; NodeNum < PageColumnNum; ++NodeNum)
            {
                m_PropertyNames[NodeNum] = string.Format("EmpytValue{0}", NodeNum);
                m_PropertyIdxDict.Add(m_PropertyNames[NodeNum], NodeNum);
                m_container.SetTitle(NodeNum, EmptyTitle);
            }

        }

        public string GetPropertyName(int id)
        {
            if (m_PropertyNames != null && id >= 0 && id < m_PropertyNames.Length)
            {
                return m_PropertyNames[id];
            }
            return null;
        }

        /// <summary>
        /// Converts a row within the page to a table row: on page 2 with 10 rows per page, row 3
        /// gives 23.
        /// </summary>
        public int GetLineId(int rowid)
        {
            return PageId * PageRowNumber + rowid; 
        }

        /// <summary>
        /// Names outside the current slice have no slot, so they are skipped and the method returns
        /// true.
        /// </summary>
        public bool SetContent(int viewRecordId, string PropertyName, string value)
        {
            if (m_PropertyIdxDict.ContainsKey(PropertyName))
            {
                int viewPropertyId = m_PropertyIdxDict[PropertyName];
                return m_container.SetValue(viewRecordId, viewPropertyId, value);
            }
            return true;
        }

        public bool SetKeyContent(int rowid, string value)
        {
            return m_container.SetKeyContent(rowid, value);
        }

        public int PageId { get; set; }
        public int VertViewId { get; set; }
        public int PageRowNumber { get; set; }
        public int PageNum { get; set; }
        public int PageColumnNum { get; set; }
        public int PageVertViewNum { get; set; }

        /// <summary>
        /// Stops at the last page; unlike show, this discards ShowData's result.
        /// </summary>
        public void NextPage()
        {
            if (PageId < PageNum - 1)
            {
                PageId += 1;
                m_container.clear();
                m_ModifyTable.ShowData(this);
            }
        }

        public void PrePage()
        {
            if (PageId > 0)
            {
                PageId -= 1;
                m_container.clear();
                m_ModifyTable.ShowData(this);
            }
        }

        public void ScrollRight()
        {
            if (VertViewId < PageVertViewNum - 1)
            {
                VertViewId += 1;
                m_container.clear();
                m_ModifyTable.ShowData(this);
            }
        }

        public void ScrollLeft()
        {
            if (VertViewId > 0)
            {
                VertViewId -= 1;
                m_container.clear();
                m_ModifyTable.ShowData(this);
            }
        }

    }
}
