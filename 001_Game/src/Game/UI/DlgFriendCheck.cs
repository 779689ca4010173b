/*
 * Runs a friends dialog that pages a filtered list of player records five rows at a time and shows
 * counts of all friends and of VIP friends. OnShow and each page-button click call Refresh.
 * OnRefresh reloads the records, recomputes the page count, fills the list slots from the current
 * page's offset and updates the page and count labels. m_curPage is the shared state: Init zeroes
 * it, the button handlers move it between 0 and m_maxPage - 1, and OnRefresh reads it while also
 * setting m_maxPage.
 */
using System.Collections.Generic;
using Game.UI.UICommon;
using Gameplay;
using Gameplay2;
using App.Tiles;
using App.Configuration;
using Localization;

namespace Game.UI
{
    public class DlgFriendCheck : DlgBase<DlgFriendCheck, DlgFriendCheckBehaviour>
    {
        public override string fileName
        {
            get { return StringTable.CachedString2450(); }
        }

        public override int layer
        {
            get { return -1; }
        }

        /// <summary>
        /// Replaced wholesale on each refresh with the cache's filtered result; it is not used for
        /// the friend counts.
        /// </summary>
        List<PlayerRecord> m_Friend = new List<PlayerRecord>();

        private const int m_perPageCount = 5;//前端一页显示5个
        private uint m_curPage;
        private uint m_maxPage;

        public override void Init()
        {
            m_curPage = 0;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Left.RegisterClickEventHandler(_OnButtonLeftClicked);
            GetBehaviour().m_Button_Right.RegisterClickEventHandler(_OnButtonRightClicked);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            // Only records matching Permission.Value1 are paged. A null result returns early and
            // leaves the rows and labels as they were last drawn.
            m_Friend = PlayerRecordCache.Instance().GetRecords(Permission.Value1);
            if (m_Friend == null)
                return;
            //更新成总页面数
            if (m_Friend.Count == 0)
                m_maxPage = 1;
            else
                m_maxPage = (uint)((m_Friend.Count - 1) / m_perPageCount + 1);
            // This is the first record index for the page. With 12 records the count above gives
            // (11 / 5) + 1 = 3 pages, and an empty list still gets 1. On page index 2 it starts at
            // 10, the first two slots show records 10 and 11, and the remaining slots are hidden.
            uint index = m_curPage * m_perPageCount;
            // index advances together with i, so slot i shows record m_curPage * 5 + i. The loop
            // covers every slot of the list widget.
            for (int i = 0; i < GetBehaviour().m_List.Count; ++i, ++index)
            {
                IXUIListItem item = GetBehaviour().m_List.GetItemByIndex(i);
                if (item == null)
                    break;
                if (index >= m_Friend.Count)
                {
                    item.SetVisible(false);
                    continue;
                }

                var data = m_Friend[(int)index];
                if (data == null)
                {
                    item.SetVisible(false);
                    continue;
                }

                item.SetVisible(true);
                // The row number is the record's overall position (index + 1), not its position
                // within the page.
                item.SetText(StringTable.CachedString2451(), (index + 1).ToString());
                item.SetText(StringTable.CachedString2159(), data.Name);
                item.SetText(StringTable.CachedString2215(), data.Level.ToString());
                item.SetText(StringTable.CachedString2253(), AttributeFormatter.Format(data.JobId));
                item.SetText(StringTable.CachedString2452(), data.VipLevel.ToString());
                item.SetText(StringTable.CachedString2453(), data.Stat1.ToString());
                item.SetText(StringTable.CachedString2454(), data.Stat2.ToString());
            }
            // The localized page format receives the one-based current page and the total page
            // count.
            GetBehaviour().m_Label_Page.SetText(string.Format(TextLocalizer.Instance().Localize(StringTable.CachedString2252()), m_curPage + 1, m_maxPage));
            // Both counts come from GetAllRecords, not from the filtered m_Friend, so they can
            // differ from what the pages list.
            int count = CountFriends(false);
            string strCommonFriend = string.Format(StringTable.ResourceString36(), count);
            GetBehaviour().m_Label_Common_Friend.SetText(strCommonFriend);
            int vipCount = CountFriends(true);
            string strVipFriend = string.Format(StringTable.ResourceString36(), vipCount);
            GetBehaviour().m_Label_Vip_Friend.SetText(strVipFriend);
        }

        //diamond 是否为钻石好友
        protected int CountFriends(bool diamond)
        {
            int diamondCount = 0;
            List<PlayerRecord> friendList = PlayerRecordCache.Instance().GetAllRecords();
            if (diamond)
            {
                foreach(var friend in friendList)
                {
                    // A friend counts as VIP when VipLevel is above zero.
                    if (friend.VipLevel > 0)
                    {
                        diamondCount++;
                    }
                }
            }
            else
            {
                diamondCount = friendList.Count;
            }
            return diamondCount;
        }

        private bool _OnButtonLeftClicked(IXUIButton button)
        {
            // m_curPage is unsigned, so this test stops at page 0, and no refresh happens on the
            // first page.
            if (m_curPage <= 0)
            {
                return true;
            }
            m_curPage--;
            Refresh();
            return true;
        }

        private bool _OnButtonRightClicked(IXUIButton button)
        {
            // Stops on the last page: with 3 pages the index never passes 2.
            if (m_curPage >= m_maxPage - 1)
            {
                return true;
            }
            m_curPage++;
            Refresh();
            return true;
        }
    }
}
