/*
 * Keeps the client's copy of the mailbox as a singleton: RoleMail's mails as ItemAttribute records (Sync); the
 * requests go out through RoleMail. The other version's packet handlers decode server messages
 * into ItemAttribute mail records, keep the list ordered newest first, and drive the mail list and
 * reading dialogs. User actions (read, delete, take attachments, bulk delete) read SelectedMail or
 * BatchMails and send a request carrying mail ids. The server's answers come back through the
 * On... handlers, which remove or empty records locally and refresh the dialogs. Because
 * SelectedMail and BatchMails are shared with the UI, a handler that removes a mail also clears
 * the selection when it points at that mail. Reset returns every field to its empty start state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Gameplay;
using Flags;
using Models;
using Localization;
using App.Configuration;
using Game.UI;
using log4net;

namespace App.Tiles
{
    /// <summary>
    /// Eager singleton: the instance is created by a static field and the constructor is private,
    /// so every caller goes through Instance and sees the same mailbox state.
    /// </summary>
    sealed class MailManager
    {
        //////////////////////////////////////常量////////////////////////////////////
        private const int ConstPageMailCount = 100;

        //////////////////////////////////////成员变量////////////////////////////////////        
        private static readonly MailManager mInstance = new MailManager();

        /// <summary>
        /// Whole mailbox, kept newest first by QueryTime. OnMailListReceived and Reset replace this
        /// list object rather than editing it, so a reference taken earlier from Mails keeps the
        /// old contents.
        /// </summary>
        private List<ItemAttribute> mMailDataMng = new List<ItemAttribute>();

        /// <summary>
        /// Mail open in the reading dialog. Null means none, and every send method returns without
        /// sending in that case.
        /// </summary>
        private ItemAttribute mCurMailData = null;

        /// <summary>
        /// Mails ticked for bulk deletion. OnMailBatchUpdate removes each entry as the server
        /// confirms it.
        /// </summary>
        private List<ItemAttribute> mAttachMailData = new List<ItemAttribute>();

        /// <summary>
        /// Read and written only through PendingMail. Reset is the only place in this class that
        /// touches it directly.
        /// </summary>
        ItemAttribute mNewMailData = null;

        private string strNewMailContent = string.Empty;

        /// <summary>
        /// Unread flag behind IsMailOpen. Setting it through the property also hides the joystick
        /// dpad, including when it is set to false.
        /// </summary>
        bool isNewMail = false;

        //////////////////////////////////////属性////////////////////////////////////
        private MailManager()
        {
        }

        public static MailManager Instance
        {
            get
            {
                return mInstance;
            }
        }

        public List<ItemAttribute> Mails
        {
            get
            {
                Sync();
                return mMailDataMng;
            }
        }

        /// <summary>
        /// The mailbox is RoleMail's: its mails as records (the same record for a mail while it stays), newest first;
        /// a selected or ticked mail that is gone is let go, and the reading dialog with it.
        /// </summary>
        private void Sync()
        {
            List<ItemAttribute> mails = new List<ItemAttribute>();
            foreach (client.protocol.ClientMail cm in Game.Logic.RoleMail.Instance.MailList)
            {
                ItemAttribute md = mMailDataMng.Find(m => m.FId == cm.m_dwMailID) ?? new ItemAttribute { FId = cm.m_dwMailID };
                client.protocol.Mail mail = cm.m_oMail;
                md.u8_mail_type = (byte)MailType.Normal;
                md.title = System.Text.Encoding.UTF8.GetString(mail.m_strTitle.array(), 0, mail.m_strTitle.size());
                md.sender_name = System.Text.Encoding.UTF8.GetString(mail.m_strSenderName.array(), 0, mail.m_strSenderName.size());
                md.QueryTime = mail.m_dwCreatedTime;
                md.IsNewMail = mail.m_btMailState == 0;
                md.attachments.Clear();
                if (mail.m_oItem.m_oItemBase.m_wItemCount > 0)
                {
                    md.attachments.Add(new client.protocol.ClientItemBrief { m_dwItemID = mail.m_oItem.m_oItemBase.m_dwItemID, m_dwItemNum = mail.m_oItem.m_oItemBase.m_wItemCount });
                }
                md.money = mail.m_dwMoney;
                md.token = mail.m_dwGold;
                mails.Add(md);
            }
            mMailDataMng = mails;
            mMailDataMng.Sort(SortMail);
            mAttachMailData.RemoveAll(m => !mails.Contains(m));
            if (mCurMailData != null && !mails.Contains(mCurMailData))
            {
                mCurMailData = null;
                DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.SetVisible(false);
            }
        }

        public ItemAttribute SelectedMail
        {
            get
            {
                return mCurMailData;
            }

            set
            {
                mCurMailData = value;
            }
        }

        public List<ItemAttribute> BatchMails
        {
            get
            {
                return mAttachMailData;
            }

            set
            {
                mAttachMailData = value;
            }
        }

        public ItemAttribute PendingMail
        {
            get
            {
                return mNewMailData;
            }

            set
            {
                mNewMailData = value;
            }
        }

        public string StatusText
        {
            get
            {
                return strNewMailContent;
            }

            set
            {
                strNewMailContent = value;
            }
        }

        public bool IsMailOpen
        {
            get
            {
                return isNewMail;
            }

            set
            {
                // Every assignment hides the dpad, whether the value changes or not.
                isNewMail = value;
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.RefreshRideTime();
            }
        }

        public void SetMailOpen(bool open) { IsMailOpen = open; }

        public void SetSelectedMail(ItemAttribute mail) { SelectedMail = mail; }


        /// <summary>
        /// Recounted by a full scan of Mails on every read. For example, three mails with IsNewMail
        /// true, false, true give 2.
        /// </summary>
        public int CountUnread
        {
            get
            {
                int nCount = 0;
                foreach (ItemAttribute md in this.Mails)
                {
                    if (md.IsNewMail)
                    {
                        nCount++;
                    }
                }

                return nCount;
            }
        }





        /// <summary>
        /// Assigns fresh lists instead of clearing the old ones, so lists obtained earlier from
        /// Mails or BatchMails keep their entries. It goes through IsMailOpen, so the dpad is
        /// hidden as well.
        /// </summary>
        public void Reset()
        {
            mMailDataMng = new List<ItemAttribute>();
            mCurMailData = null;
            mAttachMailData = new List<ItemAttribute>();
            mNewMailData = null;
            strNewMailContent = string.Empty;
            IsMailOpen = false;
        }

        /// <summary>
        /// Replaces the whole mailbox with the decoded list and sorts it. It sets the unread flag
        /// only when at least one mail is unread and never lowers it, so an earlier true stays
        /// true.
        /// </summary>
        public void OnMailListReceived(EquipSoulData p)
        {
            MailListPacket pd = new MailListPacket();
            pd.decode(p);
            mMailDataMng = pd.mail_list;
            mMailDataMng.Sort(SortMail);
            if (CountUnread > 0)
            {
                IsMailOpen = true;
            }
        }





        /// <summary>
        /// Sorts in descending QueryTime order. With A at 200 and B at 100 it returns -1, so A
        /// comes first. List.Sort is not stable, so mails with equal times may come out in any
        /// order.
        /// </summary>
        private int SortMail(ItemAttribute A, ItemAttribute B)
        {
            if (A.QueryTime > B.QueryTime)
            {
                return -1;
            }
            else if (A.QueryTime < B.QueryTime)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Puts the new mail at the front without re-sorting. The newest-first order therefore
        /// holds only if this mail is newer than every stored one. The list dialog is refreshed
        /// only when it is already visible.
        /// </summary>
        public void OnMailReceived(EquipSoulData p)
        {
            MailReceivePacket pd = new MailReceivePacket();
            pd.decode(p);
            ItemAttribute md = pd.one_mail;
            mMailDataMng.Insert(0, md);

            if (DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.RefreshMailList();
            }

            DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.Instance.Activate();
            IsMailOpen = true;
        }

        /// <summary>
        /// An unread selection is marked read locally before the read request goes out; a mail that
        /// is already read sends nothing. Either way, a hidden reading dialog is only made visible
        /// and its Refresh is skipped, while a visible one is refreshed.
        /// </summary>
        public void ReadSelectedMail()
        {
            if (SelectedMail == null)
            {
                return;
            }

            if (SelectedMail.IsNewMail == true)
            {
                SelectedMail.IsNewMail = false;
                DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.SelectMailType(DlgMailList.enumDlgType.Attachment);
                DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.Instance.Activate();
                Game.Logic.RoleMail.Instance.SendReadMail(SelectedMail.FId);
            }

            if (DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.IsVisible() == false)
            {
                DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.SetVisible(true);
                return;
            }

            DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.Refresh();
        }

        /// <summary>
        /// Only a success result shows the tip and switches the list to the inbox tab. A failure
        /// result is ignored without any message.
        /// </summary>
        public void OnMailNotify(EquipSoulData p)
        {
            MailResultPacket pd = new MailResultPacket();
            pd.decode(p);

            if (pd.succeed)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.GetInstance().LocalizeText(StringTable.CachedText678()));
                DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.SelectMailType(DlgMailList.enumDlgType.Inbox);
            }
        }

        /// <summary>
        /// Only sends the request. The mail stays in Mails until a server reply handler removes it.
        /// </summary>
        public void SendMailDelete()
        {
            if (SelectedMail == null)
            {
                return;
            }

            Game.Logic.RoleMail.Instance.SendDelMail(SelectedMail.FId);
        }

        /// <summary>
        /// On Join.First the mail is dropped from Mails. If it was the open mail, the selection is
        /// cleared and the reading dialog hidden first, so the dialog never shows a removed record.
        /// The inbox tab is reloaded even when the id is not found. Join.Second only shows a tip;
        /// other values are ignored.
        /// </summary>
        public void OnAttachmentResult(EquipSoulData p)
        {
            MailAttachmentResponse pd = new MailAttachmentResponse();
            pd.decode(p);

            switch ((Join)pd.attach.result)
            {
                case Join.First:
                    {
                        ItemAttribute md = FindMailById(pd.attach.mail_id);
                        if (md != null)
                        {
                            if (SelectedMail == md)
                            {
                                SelectedMail = null;

                                if (DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.IsVisible())
                                {
                                    DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.SetVisible(false);
                                }
                            }
                            Mails.Remove(md);
                        }
                        DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.OnMailTypeChanged(DlgMailList.enumDlgType.Inbox);
                    }
                    break;
                case Join.Second:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.GetInstance().LocalizeText(StringTable.CachedText679()));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same pattern as SendMailDelete: the request goes out and local state changes only when
        /// the reply arrives.
        /// </summary>
        public void SendMailTake()
        {
            if (SelectedMail == null)
            {
                return;
            }

            Game.Logic.RoleMail.Instance.SendGetMailAccessory(SelectedMail.FId);
        }

        void ReceiveCallBack(Dlg_MessageBox.MessageBoxReturn ret, object param)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.Yes)
            {
                Game.Logic.RoleMail.Instance.SendGetMailAccessory((uint)param);
            }
        }

        /// <summary>
        /// On success the mail with the returned id becomes the selection, and its items,
        /// attachments and currencies are zeroed, so the refreshed reading dialog shows nothing
        /// left to collect. A modeless OK/Cancel box then offers deletion, passing the mail id as
        /// the callback parameter. Failure only shows a tip.
        /// </summary>
        public void OnMailRemoved(EquipSoulData p)
        {
            MailLookupRequest pd = new MailLookupRequest();
            pd.decode(p);
            switch ((MailErrorCode)pd.result)
            {
                case MailErrorCode.Succeed:
                    {
                        // Find returns null for an unknown id, which overwrites any earlier
                        // selection; the refresh and the delete prompt still run afterwards.
                        SelectedMail = Mails.Find(mail => mail.FId == pd.mail_id);
                        if (SelectedMail != null)
                        {
                            SelectedMail.items.Clear();
                            SelectedMail.attachments.Clear();
                            SelectedMail.money = 0;
                            SelectedMail.bindMoney = 0;
                            SelectedMail.token = 0;
                        }

                        DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.Refresh();

                        string strTips = TextLocalizer.GetInstance().Translate(StringTable.CachedText680());
                        DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowModeless(strTips, string.Empty, Dlg_MessageBox.MessageBoxType.OK_Cancel, null, null, null, null,
                                ConfirmCallBack, 0f, Dlg_MessageBox.MessageBoxReturn.No, pd.mail_id);
                    }
                    break;
                case MailErrorCode.Failed:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.GetInstance().LocalizeText(StringTable.CachedText681()));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The param is the mail id handed to ShowModeless and is unboxed as uint, so it must be
        /// boxed as a uint there. Only Yes sends the delete request.
        /// </summary>
        void ConfirmCallBack(Dlg_MessageBox.MessageBoxReturn ret, object param)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.Yes)
            {
                Game.Logic.RoleMail.Instance.SendDelMail((uint)param);
            }
        }

        /// <summary>
        /// Mails that CanDelete rejects are left out, and a single warning is shown if any were
        /// skipped. The rest go in one bulk request. For example, five ticked mails with two
        /// holding attachments show the warning and send three ids. If every mail is skipped,
        /// nothing is sent.
        /// </summary>
        public void DeleteSelectedMails()
        {
            if (mAttachMailData.Count == 0)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.GetInstance().LocalizeText(StringTable.CachedText682()));
                return;
            }

            List<uint> mail_ids = new List<uint>();
            bool bPak = true;
            foreach (ItemAttribute md in mAttachMailData)
            {
                if (CanDelete(md))
                {
                    mail_ids.Add(md.FId);
                }
                else
                {
                    bPak = false;
                }
            }

            if (!bPak)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.GetInstance().LocalizeText(StringTable.CachedText683()));
            }

            if (mail_ids.Count > 0)
            {
                mail_ids.ForEach(Game.Logic.RoleMail.Instance.SendDelMail);
            }
        }

        /// <summary>
        /// Handles one result per mail. Each Join.First removes the mail from both Mails and
        /// BatchMails, clearing the selection and hiding the reading dialog if that mail was open.
        /// Each Join.Second shows the tip again, so several failures show it several times. The
        /// inbox is reloaded once after the loop.
        /// </summary>
        public void OnMailBatchUpdate(EquipSoulData p)
        {
            MailBatchResponse pd = new MailBatchResponse();
            pd.decode(p);
            foreach (MailAttachmentItem attach in pd.attach_list)
            {
                switch ((Join)attach.result)
                {
                    case Join.First:
                        {
                            ItemAttribute md = FindMailById(attach.mail_id);
                            if (md != null)
                            {
                                if (SelectedMail == md)
                                {
                                    SelectedMail = null;

                                    if (DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.IsVisible())
                                    {
                                        DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.SetVisible(false);
                                    }
                                }
                                Mails.Remove(md);
                            }

                            uint nMailId = attach.mail_id;
                            ItemAttribute batchMail = BatchMails.Find(mail => mail.FId == nMailId);
                            if (batchMail != null)
                            {
                                BatchMails.Remove(batchMail);
                            }
                        }
                        break;
                    case Join.Second:
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.GetInstance().LocalizeText(StringTable.CachedText679()));
                        break;
                }
            }

            DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.OnMailTypeChanged(DlgMailList.enumDlgType.Inbox);
        }

        /// <summary>
        /// A mail is deletable only when it is not null and has no items, attachments, money,
        /// bindMoney or tokens.
        /// </summary>
        public bool CanDelete(ItemAttribute md)
        {
            if (md == null)
            {
                return false;
            }

            if (md.items.Count > 0 || md.attachments.Count > 0 || md.money > 0 || md.bindMoney > 0 || md.token > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Linear scan that returns the first mail with the given id, or null. The lambda Find
        /// calls in other methods do the same lookup.
        /// </summary>
        public ItemAttribute FindMailById(uint id)
        {
            foreach (ItemAttribute md in mMailDataMng)
            {
                if (id == md.FId)
                {
                    return md;
                }
            }
            return null;
        }
    }
}
