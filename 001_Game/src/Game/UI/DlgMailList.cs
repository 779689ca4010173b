/*
 * Shows the player's mail as a paged list, three rows to a page, built from the mail manager's
 * mail list. Showing the dialog resets the page and the batch selection and then opens the current
 * view; the inbox view rebuilds the rows from the current page slice. Each row carries its mail
 * object, so the per-row checkboxes, the check-all box and the delete button all work through the
 * manager's shared batch list. Clicking a row selects that mail and reads it. Hiding the dialog
 * resets the view type, clears local state and closes the mail receive dialog.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Game.UI.UICommon;
using Gameplay;
using Platform;
using Localization;
using App.Configuration;
using App.Tiles;
using Models;
using Flags;

namespace Game.UI
{
    public class DlgMailList : DlgBase<DlgMailList, DlgMailListBehaviour>
    {
        public enum enumDlgType
        {
            Inbox,           // 收件箱
            Sent,
            Archived,
            Attachment,
            Trash,
            ReadMail,        // after a mail is read: the inbox list again
        }

        /// <summary>
        /// Defaults to Inbox and is reset to Inbox on hide, so reopening shows the inbox unless
        /// SetMailType is called first.
        /// </summary>
        private enumDlgType dlg_type_ = enumDlgType.Inbox; 
        /// <summary>
        /// GetSelectedMailIds hands out this same list instance, so callers see it emptied on hide
        /// and on each inbox open.
        /// </summary>
        private List<long> checked_list_ = new List<long>();
        private string target_player_name_ = string.Empty;
        /// <summary>
        /// Rows per page; PageCount and GetCurPageList derive all index ranges from it.
        /// </summary>
        private const int page_size_ = 3;
        /// <summary>
        /// Zero-based page index, reset to 0 in OnShow and clamped to the last page in
        /// RefreshMailList.
        /// </summary>
        private int cur_page_ = 0;
        public override string fileName
        {
            get { return StringTable.CachedString2755(); }
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }      

        public List<long> GetSelectedMailIds()
        {
            return checked_list_;
        }

        /// <summary>
        /// The base call runs for both directions; the extra reset work below happens only when
        /// hiding.
        /// </summary>
        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);

            if (!visible)
            {
                base.SetVisible(visible);

                dlg_type_ = enumDlgType.Inbox;
                target_player_name_ = string.Empty;

                checked_list_.Clear();

                if (DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.SetVisible(false);
                }
            }
        }

        /// <summary>
        /// The batch is cleared before OpenType so the rebuilt rows all start unticked, and the
        /// page is reset before it so the first page is drawn.
        /// </summary>
        protected override void OnShow()
        {
            // reset check all
            uiBehaviour.m_Checkbox_CheckAll.bChecked = false;

            // clear mail check list
            MailManager.Instance.BatchMails.Clear();

            cur_page_ = 0;
            MailManager.Instance.SetMailOpen(false);

            OpenType(dlg_type_);
        }

        /// <summary>
        /// Stores the new type in every case; only Inbox triggers a rebuild, and only when the
        /// dialog is prepared and visible.
        /// </summary>
        public void OnMailTypeChanged(enumDlgType e)
        {
            dlg_type_ = e;

            if (Prepared && IsVisible())
            {
                switch (e)
                {
                    case enumDlgType.Inbox:
                        RefreshMailList();
                        break;
                }
            }
        }

        public override void RegisterEvent()
        {
            // Check-all and per-row checkboxes both drive the manager's batch list; the list's
            // click event is routed to OnListDoubleClickItem.
            uiBehaviour.m_Checkbox_CheckAll.RegisterOnClickEventHandler(new CheckBoxOnClickEventHandler(OnListItemCheck));
            uiBehaviour.m_ImageButton_DeleteChecked.RegisterClickEventHandler(new ButtonClickEventHandler(OnDeleteChecked));
            uiBehaviour.m_List_Mail.RegisterListOnClickEventHandler(new ListOnClickEventHandler(OnListDoubleClickItem));
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickLeft));
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickRight));
            // A new mail is written in the mail window's composer.
            uiBehaviour.m_Button_NewMail.RegisterClickEventHandler(button => DlgMailMain.singleton.ShowPage(DlgMailMain.ShowType.ShowNewMail));
        }

        /// <summary>
        /// Only stores the type; SelectMailType below also shows or refreshes the dialog.
        /// </summary>
        public void Show(enumDlgType e)
        {
            SelectMailType(e);
        }

        public void Refresh(enumDlgType e)
        {
            OnMailTypeChanged(e);
        }

        public void SetMailType(enumDlgType e)
        {
            dlg_type_ = e;
        }

        public void SelectMailType(enumDlgType e)
        {
            dlg_type_ = e;

            ShowOrRefresh();
        }

        /// <summary>
        /// When hidden, showing the dialog takes the normal show path; when already visible the
        /// current type is reopened directly.
        /// </summary>
        public void ShowOrRefresh()
        {
            if (!IsVisible())
            {
                SetVisible(true);
            }
            else
            {
                OpenType(dlg_type_);
            }
        }

        private void OpenType( enumDlgType type )
        {
            // The branch is taken from dlg_type_. Attachment ticks the inbox tab and dims the
            // selected row without rebuilding the list.
            switch (dlg_type_)
            {
                case enumDlgType.Inbox:
                case enumDlgType.ReadMail:
                    uiBehaviour.m_Checkbox_Inbox.bChecked = true;
                    OnMailInbox();
                    break;
                case enumDlgType.Attachment:
                    uiBehaviour.m_Checkbox_Inbox.bChecked = true;
                    DlgMailInboxGray();
                    break;
            }
 
        }

        // 收件箱
        private void OnMailInbox()
        {
            checked_list_.Clear();

            target_player_name_ = string.Empty;

            // The bag and friend list dialogs are closed before the inbox group is shown.
            if (DlgBase<DlgBag, DlgBagBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgBag, DlgBagBehaviour>.singleton.SetVisible(false);
            }
            if (DlgBase<DlgFriendList, DlgFriendListBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgFriendList, DlgFriendListBehaviour>.singleton.SetVisible(false);
            }

            uiBehaviour.m_Group_Inbox.SetVisible(true);

            RefreshMailList();
        }

        public void RefreshMailList()
        {
            // Returns silently when hidden or not prepared; the rows are rebuilt on the next show.
            if(!IsVisible() || !this.Prepared) return;

            // Keeps the page in range after mails vanish: with 7 mails on page index 2, deleting
            // one leaves 6 mails and 2 pages, so cur_page_ becomes 1. PageCount is at least 1, so
            // this never drives the page below 0.
            if(cur_page_ > PageCount - 1)
            {
                cur_page_ = PageCount - 1;
            }
            
            // Pager arrows and label appear only with more than one page; the label shows the page
            // 1-based, such as 2 of 3.
            uiBehaviour.m_Button_Left.SetVisible(PageCount > 1);
            uiBehaviour.m_Button_Right.SetVisible(PageCount > 1);
            uiBehaviour.m_Label_Page.SetVisible(PageCount > 1);
            uiBehaviour.m_Label_Page.SetText(string.Format(StringTable.CachedString2166(), cur_page_ + 1, PageCount));

            // Rows are rebuilt from scratch on every call, so each checkbox handler is registered
            // on a fresh item.
            uiBehaviour.m_List_Mail.Clear();
            List<ItemAttribute> page_list = GetCurPageList();
            // Starts true only for a non-empty page, so an empty page leaves check-all unticked;
            // any row not in the batch turns it false.
            bool is_all_checked = !(page_list.Count == 0);
            foreach(ItemAttribute mail_info in page_list)
            {
                if(null != mail_info)
                {
                    IXUIListItem item = uiBehaviour.m_List_Mail.AddListItem();
                    if(null != item)
                    {
                        if (!MailManager.Instance.BatchMails.Contains(mail_info))
                            is_all_checked = false;
                        IXUICheckBox check_box = item.GetUIObject(StringTable.CachedString2756()) as IXUICheckBox;
                        if (null != check_box)
                        {
                            check_box.bChecked = MailManager.Instance.BatchMails.Contains(mail_info);
                            check_box.RegisterOnClickEventHandler(new CheckBoxOnClickEventHandler(OnListCheck));
                        }
                        // Data keeps the mail object for the checkbox handlers, and Id keeps idx
                        // so OnListDoubleClickItem can find the mail again.
                        item.Data = mail_info;
                        item.Id = (int) mail_info.idx;
                        item.SetText(StringTable.CachedString2757(), mail_info.title);
                        // Cleared first because only Normal and Activity mails fill this field.
                        item.SetText(StringTable.CachedString2758(), string.Empty);

                        // Sender text by type: System and Notice use a loaded string, Normal and
                        // Activity show the sender name or a fallback when it is empty, and any
                        // other type is left blank.
                        switch ((MailType)mail_info.u8_mail_type )
                        {
                            case MailType.System:
                            case MailType.Notice:
                                item.SetText(StringTable.CachedString2759(), NetworkManager.Instance().load(StringTable.CachedString2760()));
                                break;
                            case MailType.Normal:
                            case MailType.Activity:
                                if (string.IsNullOrEmpty(mail_info.sender_name))
                                {
                                    item.SetText(StringTable.CachedString2759(), NetworkManager.Instance().load(StringTable.CachedString2761()));
                                }
                                else
                                    item.SetText(StringTable.CachedString2759(), mail_info.sender_name);

                                // A mail whose idx is 0 has its title replaced with a localized
                                // dictionary string.
                                if(mail_info.idx == 0)
                                   item.SetText(StringTable.CachedString2757(), TextLocalizer.Instance().GetClientDictionaryString(StringTable.CachedString2762()) );

                                item.SetText(StringTable.CachedString2758(), NetworkManager.Instance().load(StringTable.CachedString2763()));
                                break;
                            default:
                                item.SetText(StringTable.CachedString2759(), string.Empty);
                                break;
                        }
                        // time holds seconds since the Unix epoch in UTC, converted to local time
                        // for comparison.
                        var time = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(mail_info.time).ToLocalTime();
                        // A mail expires seven days after its send time, measured against server
                        // time.
                        var left_time = time.AddDays(7) - ServerClock.Instance().get_serversystemtime();
                        // Whole days plus one for any remaining hours, minutes or seconds: 2 days
                        // 5 hours left gives 3, exactly 3 days gives 3. Once expired the parts are
                        // zero or negative, so nothing is added.
                        int day_remain = left_time.Days + (left_time.Hours <= 0 && left_time.Minutes <= 0 && left_time.Seconds <= 0 ? 0 : 1);  // 剩余天数

                        item.SetText(StringTable.CachedString2764(), string.Format(TextLocalizer.Instance().GetClientDictionaryString(StringTable.CachedString2765()), day_remain));

                        // 邮件类型图标
                        switch ((MailType) mail_info.u8_mail_type)
                        {
                            case MailType.Notice:
                                item.SetIconTexture(ClientState.GetInstance().GetTitle());
                                break;
                            case MailType.Normal:
                            case MailType.System:
                            case MailType.Activity:
                                // A mail carrying items or gold gets the subtitle texture, one
                                // without gets the author texture.
                                if (mail_info.lst_item_info.Count > 0 || mail_info.u64_gold > 0)
                                {
                                    item.SetIconTexture(ClientState.GetInstance().GetSubtitle());
                                }
                                else
                                    item.SetIconTexture(ClientState.GetInstance().GetAuthor());
                                break;
                        }

                        // 是否已读
                        if (mail_info.state)
                        {
                            // Read mails are drawn at full alpha; unread ones use the client's
                            // ratio value.
                            item.SetIconTextureAlpha(1.0f);
                        }
                        else
                        {
                            item.SetIconTextureAlpha(ClientState.GetInstance().GetRatio());
                        }
                    }
                }
            }

            // Check-all is ticked only when every row on the current page is in the batch.
            uiBehaviour.m_Checkbox_CheckAll.bChecked = is_all_checked;

            // After a rebuild the first row of the page is selected and read through the manager.
            if (GetCurPageList().Count > 0 && uiBehaviour.m_List_Mail.Count > 0)
            {
                uiBehaviour.m_List_Mail.SetSelectedIndex(0);
                MailManager.Instance.SetSelectedMail(GetCurPageList()[0]);
                if (MailManager.Instance.SelectedMail != null)
                    MailManager.Instance.ReadSelectedMail();
            }
        }

        // 变灰
        private void DlgMailInboxGray()
        {
            if (!IsVisible() || !this.Prepared)
                return;

            // Dims only the row whose Data is the selected mail object, compared by reference, and
            // stops at the first match.
            for (int i = 0; i < uiBehaviour.m_List_Mail.Count; ++i)
            {
                IXUIListItem item = uiBehaviour.m_List_Mail.GetItemByIndex(i);
                if (null != item && null != MailManager.Instance.SelectedMail && item.Data == MailManager.Instance.SelectedMail)
                {
                    item.SetIconTextureAlpha(ClientState.GetInstance().GetRatio());

                    break;
                }
                    
            }
        }
        #region 事件响应

        // 删除已选中的邮件
        private bool OnDeleteChecked(IXUIButton button)
        {
            MailManager.Instance.DeleteSelectedMails();
            return true;
        }

          // 点击列表
        bool OnListDoubleClickItem(IXUIListItem item)
        {              
            // Looks up the mail whose idx equals the row Id; with no match the selection is set to
            // null and nothing is read.
            MailManager.Instance.SetSelectedMail(MailManager.Instance.Mails.Find((ItemAttribute mail) => mail.idx == item.Id));

            if (MailManager.Instance.SelectedMail != null)
                MailManager.Instance.ReadSelectedMail();

            return true;
        }
        // 全选复选框响应
        bool OnListItemCheck(IXUICheckBox check_item)
        {
            // The batch is rebuilt from scratch: ticking adds every mail the manager holds, across
            // all pages, and unticking leaves it empty.
            MailManager.Instance.BatchMails.Clear();
            if (check_item.bChecked)
            {
                MailManager.Instance.BatchMails.AddRange(MailManager.Instance.Mails);
            }

            // Then every visible row's checkboxes are set to match the check-all box.
            for (int i = 0; i < uiBehaviour.m_List_Mail.Count; ++i)
            {
                IXUIListItem item = uiBehaviour.m_List_Mail.GetItemByIndex(i);

                if (null == item)
                {
                    continue;
                }

                foreach (IXUICheckBox check in item.CheckBox)
                {
                    check.bChecked = check_item.bChecked;
                }
            }
            return true;
        }

        // list item 响应事件
        bool OnListCheck(IXUICheckBox check_item)
        {
            // Unticking a row also unticks check-all and removes that row's mail from the batch if
            // it is there.
            if (!check_item.bChecked)
            {
                uiBehaviour.m_Checkbox_CheckAll.bChecked = false;
                for (int i = 0; i < uiBehaviour.m_List_Mail.Count; ++i)
                {
                    IXUIListItem item = uiBehaviour.m_List_Mail.GetItemByIndex(i);

                    foreach (IXUICheckBox check in item.CheckBox)
                    {
                        if (check == check_item && MailManager.Instance.BatchMails.Contains((ItemAttribute)item.Data))
                        {
                            MailManager.Instance.BatchMails.Remove((ItemAttribute)item.Data);
                        }
                    }
                }
            }
            else
            {
                // Ticking adds the row's mail to the batch; check-all is only recomputed on the
                // next refresh.
                for (int i = 0; i < uiBehaviour.m_List_Mail.Count; ++i)
                {
                    IXUIListItem item = uiBehaviour.m_List_Mail.GetItemByIndex(i);

                    foreach (IXUICheckBox check in item.CheckBox)
                    {
                        if (check == check_item)
                        {
                            MailManager.Instance.BatchMails.Add((ItemAttribute)item.Data);
                        }
                    }
                }
            }

            return true;
        }

        // 向左翻页
        private bool OnClickLeft(IXUIButton button)
        {
            // Moves back only from page 1 or later, and rebuilds only when the page changed.
            if (cur_page_ > 0)
            {
                cur_page_--;
                RefreshMailList();
            }
         
            return true;
        }

        // 向右翻页
        private bool OnClickRight(IXUIButton button)
        {
            // Moves forward only when a later page exists.
            if (cur_page_ < PageCount-1)
            {
                cur_page_++;
                RefreshMailList();
            }

            return true;
        }

        public void OnFilterTextChanged(string name)
        {
        }

        #endregion

        #region 工具

        private int PageCount
        {
            get
            {
                // Rounds up to whole pages with a floor of one: 7 mails give 3 pages, and 0 mails
                // still give 1.
                int page_count = Mathf.CeilToInt(MailManager.Instance.Mails.Count * 1f / page_size_);

                return System.Math.Max(page_count, 1);
            }
        }

        /// <summary>
        /// Returns a new list for the current page: full pages take 3 mails, and the last page
        /// takes the remainder, so 7 mails on page index 2 give GetRange(6, 1). With no mails the
        /// single page yields GetRange(0, 0), an empty list, and a page index past the end also
        /// yields an empty list.
        /// </summary>
        private List<ItemAttribute> GetCurPageList()
        {
            List<ItemAttribute> list = new List<ItemAttribute>();
            if (cur_page_ >= 0)
            {
                if (cur_page_ < PageCount - 1)
                {
                    list = MailManager.Instance.Mails.GetRange(cur_page_ * page_size_, page_size_);
                }
                else if (cur_page_ == PageCount - 1)
                {
                    list = MailManager.Instance.Mails.GetRange(cur_page_ * page_size_, MailManager.Instance.Mails.Count - cur_page_ * page_size_);
                }
            }
            return list;
        }

        #endregion
    }
}
