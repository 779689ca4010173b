/*
 * Keeps the server's most recent list of page open flags and answers whether a given page is open.
 * Each server notification replaces the list as a whole. Both queries cast the PageName to a byte
 * id and scan the list, so a page missing from it counts as closed. The tip variant also shows the
 * configured tip text when the page is not open.
 */
using System.Collections.Generic;
using client.protocol;
using Game.UI;

namespace Game.Logic
{
    internal sealed class PageOpen
    {
        //单例
        static readonly PageOpen m_Instance = new PageOpen();
        /// <summary>
        /// Empty until the first notification arrives, so before then every page reads as closed.
        /// </summary>
        public List<PageOpenInfo> m_PageOpenList = new List<PageOpenInfo>();

        private PageOpen()
        {
        }

        public static PageOpen Instance
        {
            get
            {
                return m_Instance;
            }
        }

        public void OnMsgServerNtfPageOpenList(PtcG2CNtf_PageOpenList msg)
        {
            m_PageOpenList = msg.m_oVecPageOpenList;
        }

        public bool IsPageOpened(PageName pageName)
        {
            byte pageId = (byte)pageName;
            for (int i = 0; i < m_PageOpenList.Count; i++)
            {
                if (m_PageOpenList[i].m_btPageID == pageId)
                {
                    // The first entry with a matching id decides, and any later duplicate of that
                    // id is ignored.
                    return m_PageOpenList[i].m_bIsOpen;
                }
            }
            return false;
        }

        public bool IsPageOpenedWithTip(PageName pageName)
        {
            bool unlocked = false;

            byte pageId = (byte)pageName;
            for (int i = 0; i < m_PageOpenList.Count; i++)
            {
                if (m_PageOpenList[i].m_btPageID == pageId)
                {
                    unlocked = m_PageOpenList[i].m_bIsOpen;
                    break;
                }
            }

            // Covers both a page flagged closed and a page absent from the list. The tip only
            // appears when the page-open data table has a row for this id.
            if (!unlocked)
            {
                DataPageopen dpageopen = DataPageopenManager.Instance.GetDataByPageId(pageId);
                if (dpageopen != null)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(dpageopen.Tips);
                }
            }
            return unlocked;
        }
    }
}
