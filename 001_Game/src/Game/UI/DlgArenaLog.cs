/*
 * Shows a paged list of offline arena fight records passed in through ShowLog, which stores the
 * list and makes the dialog visible; OnShow then redraws from the first page. RefreshRecordList
 * works out the page count from the record count and the fixed number of list rows, and brings the
 * current page back into range. It then fills each row with text built by GenarateInfo and hides
 * the rows it does not need. The previous and next buttons move the shared page index within its
 * bounds and redraw without going back to the first page.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Data;
using System.Collections.Generic;

namespace Game.UI
{
    public class DlgArenaLog : DlgBase<DlgArenaLog, DlgArenaLogBehaviour>
    {
		public override string fileName
		{
			get { return "DlgArenaLog.UI"; }
		}
		
		public override void Init()
		{
            // A panel without its layout (development mode) has no fixed rows; it gets five record rows.
            for (int i = uiBehaviour.m_List_GuildLog.Count; i < 5; i++) uiBehaviour.m_List_GuildLog.AddListItem();
		}
		
		public override void Reset()
		{
		}
		
		public override void RegisterEvent()
		{
            uiBehaviour.m_Button_Return.RegisterClickEventHandler(OnClickButtonReturn);

            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnClickPrevPage);

            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnClickNextPage);
		}

        protected override void OnShow()
        {
            RefreshRecordList(true);
        }

        public bool OnClickButtonReturn(IXUIButton iXUIButton)
        {
            SetVisible(false);

            return true;
        }

        /// <summary>
        /// The list is stored by reference before SetVisible, because the redraw that showing
        /// triggers reads m_FightRecordList.
        /// </summary>
        public void ShowLog(List<client.protocol.FightRecord> recordList)
        {
            m_FightRecordList = recordList;

            SetVisible(true);
        }

        public void RefreshRecordList(bool bFirstPage)
        {
            if (bFirstPage)
            {
                m_iCurrentPage = 0;
            }

            int iTotalCount = m_FightRecordList.Count;
            // Page count is the record count divided by rows per page, rounded up: 23 records with
            // 10 rows gives 23 / 10 = 2, and the remainder of 3 adds a third page.
            m_iTotalPage = iTotalCount / uiBehaviour.m_List_GuildLog.Count;
            if (iTotalCount % uiBehaviour.m_List_GuildLog.Count != 0)
            {
                m_iTotalPage++;
            }
            // With no records the count stays at one, so the label reads 1/1 and the next button
            // cannot move forward.
            if (m_iTotalPage == 0)
            {
                m_iTotalPage++;
            }

            // A redraw that does not reset can see fewer pages than before, so an out-of-range
            // index falls back to the first page.
            if (m_iCurrentPage >= m_iTotalPage)
            {
                m_iCurrentPage = 0;
            }

            for (int iIndex = 0; iIndex < uiBehaviour.m_List_GuildLog.Count; iIndex++)
            {
                IXUIListItem item = uiBehaviour.m_List_GuildLog.GetItemByIndex(iIndex);

                // Maps a row to its record: on page index 2 with 10 rows, row 4 shows record 24.
                int iRealIndex = m_iCurrentPage * uiBehaviour.m_List_GuildLog.Count + iIndex;

                // On the last page, rows past the final record are hidden.
                if (iRealIndex < iTotalCount)
                {
                    item.gameObject.SetActive(true);

                    string sTime = string.Empty;
                    string sContent = string.Empty;
                    GenarateInfo(m_FightRecordList[iRealIndex], ref sTime, ref sContent);

                    item.SetText("Label1_Time", sTime);

                    item.SetText("Label2_Content", sContent);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }

            // The page index is zero-based, so one is added for display.
            uiBehaviour.m_Label_Page.SetText(string.Format("{0}/{1}", m_iCurrentPage + 1, m_iTotalPage));
        }

        public bool OnClickPrevPage(IXUIButton iXUIButton)
        {
            if (m_iCurrentPage > 0)
            {
                m_iCurrentPage--;

                RefreshRecordList(false);
            }

            return true;
        }

        public bool OnClickNextPage(IXUIButton iXUIButton)
        {
            // The upper bound is m_iTotalPage - 1 because the page index is zero-based.
            if (m_iCurrentPage < m_iTotalPage - 1)
            {
                m_iCurrentPage++;

                RefreshRecordList(false);
            }

            return true;
        }

        public void GenarateInfo(client.protocol.FightRecord record, ref string sTime, ref string sContent)
        {
            string sOtherName = string.Empty;
            Define.GetStringFromOctets(record.m_strOtherName, ref sOtherName);

            string sScore = string.Empty;
            // A zero change is shown as +0, while negative values already carry their minus sign
            // from ToString.
            if (record.m_nVScore >= 0)
            {
                sScore = string.Format("+{0}", record.m_nVScore);
            }
            else
            {
                sScore = record.m_nVScore.ToString();
            }

            string sResult;
            if (record.m_bIsWin)
            {
                sResult = LocalString.Instance.Get("OfflineArena_Result_Win");
            }
            else
            {
                sResult = LocalString.Instance.Get("OfflineArena_Result_Fail");
            }

            // m_dwFightTime is treated as seconds since the Unix epoch in UTC and converted to the
            // device's local time; only the month and day reach the format string.
            System.DateTime unixDateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            System.DateTime localDateTime = unixDateTime.AddSeconds(record.m_dwFightTime).ToLocalTime();
            sTime = string.Format(LocalString.Instance.Get("OfflineArena_Record_Time"), localDateTime.Month, localDateTime.Day);

            // m_bIsAttack chooses between two localized templates, and each one receives the
            // opponent name, result text and signed score as arguments 0, 1 and 2.
            if (record.m_bIsAttack)
            {
                sContent = string.Format(LocalString.Instance.Get("OfflineArena_Record_Content1"), sOtherName, sResult, sScore);
            }
            else
            {
                sContent = string.Format(LocalString.Instance.Get("OfflineArena_Record_Content2"), sOtherName, sResult, sScore);
            }
        }

        /// <summary>
        /// Paging state shared by the refresh and the button handlers; after a refresh m_iTotalPage
        /// is at least one and m_iCurrentPage is a zero-based index below it.
        /// </summary>
        private List<client.protocol.FightRecord> m_FightRecordList;
        private int m_iCurrentPage;
        private int m_iTotalPage;
    }
}
