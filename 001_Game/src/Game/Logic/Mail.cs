/*
 * Keeps the client's copy of the player's mailbox in one shared instance and turns server mail
 * messages into list changes and dialog updates. A refresh replaces the whole list, a new arrival
 * is inserted at the front, and delete acknowledgements remove entries. Request methods build
 * delete, mass-delete, read and attachment requests from SelectedMail or SelectedMailList, which
 * callers set from outside. Those two selections are the shared state that links a request to its
 * later acknowledgement. When a confirmed delete removes the selected mail, the selection is
 * cleared and the receive dialog is hidden. Reset puts all state back to empty.
 */
using Game.Msg;
using Game.UI;
using System;
using System.Collections.Generic;

namespace Game.Logic
{
    internal sealed class Mail
    {
        private const int MAILMAX = 100;
        /// <summary>
        /// Created once when the type initialises; the private constructor makes this the only
        /// instance, reached through Instance.
        /// </summary>
        private static readonly Mail m_Instance = new Mail();
        /// <summary>
        /// Newest first after a refresh (see SortByCreateTime). OnMsgServerAckRefreshMail replaces
        /// the whole list object, so a reference obtained earlier through MailList will not see
        /// later refreshes.
        /// </summary>
        private List<ClientMailData> m_mailList = new List<ClientMailData>();
        private ClientMailData m_newMail;
        private ClientMailData m_selectedMail;
        /// <summary>
        /// Mails picked for mass deletion; an entry is removed here once the server confirms its
        /// delete.
        /// </summary>
        private List<ClientMailData> m_selectedMailList = new List<ClientMailData>();
        private string m_strTargetName = string.Empty;
        private bool m_hasNewMail;

        private Mail()
        {
        }

        /// <summary>
        /// A mail is deletable only when it carries no items, no money and no gold, and null
        /// returns false. For example, a mail with no items and zero money but gold 5 returns
        /// false.
        /// </summary>
        public bool CanDelMail(ClientMailData mailData)
        {
            if (mailData == null)
            {
                return false;
            }
            if (((mailData.m_oVecItemVec.Count > 0) || (mailData.m_uiMoney > 0)) || (mailData.m_uiGold > 0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends one mass-delete request holding only the deletable part of SelectedMailList and
        /// warns once if any selected mail was held back. For example, with three mails selected
        /// and one holding an item, two IDs are sent and one warning is shown. If nothing is
        /// selected, only a notice is shown and nothing is sent.
        /// </summary>
        public void DeleteMails()
        {
            if (this.m_selectedMailList.Count == 0)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("DlgMailList_SelectNoneMail"));
            }
            else
            {
                List<uint> mailIds = new List<uint>();
                // Stays true only if every selected mail passed CanDelMail.
                bool flag = true;
                foreach (ClientMailData data in this.m_selectedMailList)
                {
                    if (this.CanDelMail(data))
                    {
                        mailIds.Add(data.m_uiID);
                    }
                    else
                    {
                        flag = false;
                    }
                }
                if (!flag)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("DlgMailList_CannotDelMailWithAccessory"));
                }
                // Skips the send when every selected mail had attachments, so an empty ID list is
                // never sent.
                if (mailIds.Count > 0)
                {
                    MsgClientReqMassDeleteMail content = new MsgClientReqMassDeleteMail();
                    content.m_oVecMailList = mailIds;
                    Client.Instance.Network.Send(content);
                }
            }
        }

        /// <summary>
        /// Searches MailList in order and returns the first mail with this ID, or null when none
        /// matches.
        /// </summary>
        public ClientMailData GetMail(uint mailId)
        {
            foreach (ClientMailData data in this.m_mailList)
            {
                if (mailId == data.m_uiID)
                {
                    return data;
                }
            }
            return null;
        }

        public void OnMsgServerAckDeleteMail(RecvMsgPacket packet)
        {
            MsgServerAckDeleteMail mail = new MsgServerAckDeleteMail();
            mail.Deserialize(packet);
            switch (((EDeleteMailResult)mail.m_stDeleteResult.m_ebtResult))
            {
                case EDeleteMailResult.eDeleteMailResult_MailIdError:
                    break;

                case EDeleteMailResult.eDeleteMailResult_Success:
                {
                    // The ID may already be gone from the local list; then only the inbox is
                    // refreshed.
                    ClientMailData b = this.GetMail(mail.m_stDeleteResult.m_uiID);
                    if (b != null)
                    {
                        // The selection is cleared before the mail is removed, so the receive
                        // dialog does not stay open on a mail that is no longer listed.
                        if (this.SelectedMail == b)
                        {
                            this.SelectedMail = null;
                            if (DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.SetVisible(false);
                            }
                        }
                        this.MailList.Remove(b);
                    }
                    DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.Refresh(DlgMailList.enumDlgType.Inbox);
                    break;
                }
                case EDeleteMailResult.eDeleteMailResult_HaveAccessory:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("DlgMailReceive_CannotDelMailWithAccessory"));
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// On success, the local copy of the mail loses its items, money, pay number and gold, so
        /// CanDelMail will now accept it. A Yes/No box then offers to delete it, with No as the
        /// default. The mail ID is passed as the box's data so OnDelMail can send the delete
        /// request. A full bag shows a notice, and every other result is ignored.
        /// </summary>
        public void OnMsgServerAckGetMailAccessory(RecvMsgPacket packet)
        {
            MsgServerAckGetMailAccessory accessory = new MsgServerAckGetMailAccessory();
            accessory.Deserialize(packet);
            switch (((EGetAccessoryResult)accessory.m_ebtResult))
            {
                case EGetAccessoryResult.eGetAccessoryResult_Success:
                {
                    // SelectedMail becomes the mail matching the acknowledged ID, or null if none
                    // matches. In that case the receive dialog is still refreshed and the box is
                    // still shown.
                    this.SelectedMail = this.MailList.Find(m => m.m_uiID == accessory.m_uiID);
                    if (this.SelectedMail != null)
                    {
                        this.SelectedMail.m_oVecItemIDVec.Clear();
                        this.SelectedMail.m_oVecItemVec.Clear();
                        this.SelectedMail.m_uiMoney = 0;
                        this.SelectedMail.m_uiPayNum = 0;
                        this.SelectedMail.m_uiGold = 0;
                    }
                    DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.Refresh();
                    string text = LocalString.Instance.Get("DlgMailList_DelMailAfterGetAttach");
                    DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(text, string.Empty, Dlg_MessageBox.MessageBoxType.YesNo, null, null, null, null, new Dlg_MessageBox.CallBackEventHandler(this.OnDelMail), 0f, Dlg_MessageBox.MessageBoxReturn.No, accessory.m_uiID);
                    break;
                }
                case EGetAccessoryResult.eGetAccessoryResult_BagFull:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("DlgMailList_BagIsFull"));
                    break;

                case EGetAccessoryResult.eGetAccessoryResult_MailIdError:
                case EGetAccessoryResult.eGetAccessoryResult_TargetError:
                case EGetAccessoryResult.eGetAccessoryResult_MailIsNew:
                case EGetAccessoryResult.eGetAccessoryResult_NoAccessory:
                case EGetAccessoryResult.eGetAccessoryResult_DuplicateGet:
                case EGetAccessoryResult.eGetAccessoryResult_ItemIdError:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the per-mail results of a mass delete in the order the server sent them, then
        /// refreshes the inbox once at the end.
        /// </summary>
        public void OnMsgServerAckMassDeleteMail(RecvMsgPacket packet)
        {
            MsgServerAckMassDeleteMail mail = new MsgServerAckMassDeleteMail();
            mail.Deserialize(packet);
            foreach (MailDeleteResult result in mail.m_oVecResultList)
            {
                EDeleteMailResult ebtResult = (EDeleteMailResult)result.m_ebtResult;
                // ID errors are skipped without a message. Each accessory rejection shows its own
                // notice, and other failures are ignored.
                if (ebtResult != EDeleteMailResult.eDeleteMailResult_MailIdError)
                {
                    if (ebtResult != EDeleteMailResult.eDeleteMailResult_Success)
                    {
                        if (ebtResult == EDeleteMailResult.eDeleteMailResult_HaveAccessory)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("DlgMailReceive_CannotDelMailWithAccessory"));
                        }
                        continue;
                    }
                    ClientMailData mail2 = this.GetMail(result.m_uiID);
                    if (mail2 != null)
                    {
                        if (this.SelectedMail == mail2)
                        {
                            this.SelectedMail = null;
                            if (DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.SetVisible(false);
                            }
                        }
                        this.MailList.Remove(mail2);
                    }
                    // Confirmed IDs are dropped from the selection so a repeated DeleteMails call
                    // does not send them again.
                    ClientMailData item = this.SelectedMailList.Find(m => (m.m_uiID == result.m_uiID));
                    if (item != null)
                    {
                        this.SelectedMailList.Remove(item);
                    }
                }
            }
            DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.Refresh(DlgMailList.enumDlgType.Inbox);
        }

        /// <summary>
        /// Takes the server's list as the local list, sorts it newest first, and sets the new-mail
        /// flag if any mail is unread. The flag is never cleared here, so an earlier true stays.
        /// </summary>
        public void OnMsgServerAckRefreshMail(RecvMsgPacket packet)
        {
            MsgServerAckRefreshMail mail = new MsgServerAckRefreshMail();
            mail.Deserialize(packet);
            this.m_mailList = mail.m_oVecMailVec;
            this.m_mailList.Sort(new Comparison<ClientMailData>(this.SortByCreateTime));
            if (this.UnreadMailCount > 0)
            {
                this.HasNewMail = true;
            }
        }

        /// <summary>
        /// On success, shows a confirmation and opens the mail list on the inbox; when the result
        /// is false nothing happens here.
        /// </summary>
        public void OnMsgServerAckSendMail(RecvMsgPacket packet)
        {
            MsgServerAckSendMail mail = new MsgServerAckSendMail();
            mail.Deserialize(packet);
            if (mail.m_bResult)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("DlgMailList_SendMailSuccessfully"));
                DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.Show(DlgMailList.enumDlgType.Inbox);
            }
        }

        /// <summary>
        /// Inserting at index 0 keeps the list newest first, as long as the arriving mail is the
        /// most recent. The list dialog is refreshed only when it is open, but the mail counter and
        /// the new-mail flag are always updated.
        /// </summary>
        public void OnMsgServerNotifyReceiveMail(RecvMsgPacket packet)
        {
            MsgServerNotifyReceiveMail mail = new MsgServerNotifyReceiveMail();
            mail.Deserialize(packet);
            ClientMailData item = mail.m_stMailData;
            this.m_mailList.Insert(0, item);
            if (DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.RefreshMailList();
            }
            DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.singleton.RefreshMailCount();
            this.HasNewMail = true;
        }

        /// <summary>
        /// Callback for the box shown after attachments are taken. Its object data must be a boxed
        /// uint mail ID, because the cast unboxes it directly.
        /// </summary>
        private void OnDelMail(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.Yes)
            {
                MsgClientReqDeleteMail content = new MsgClientReqDeleteMail();
                content.m_uiID = (uint)objectData;
                Client.Instance.Network.Send(content);
            }
        }

        private void OnGetAccessory(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.Yes)
            {
                MsgClientReqGetMailAccessory content = new MsgClientReqGetMailAccessory();
                content.m_uiID = (uint)objectData;
                Client.Instance.Network.Send(content);
            }
        }

        /// <summary>
        /// Only for a mail still flagged new, marks it read locally, updates the list and counter,
        /// then tells the server, so reopening a read mail sends nothing. Then the receive dialog
        /// is shown if hidden, or refreshed if already open. Does nothing when no mail is selected.
        /// </summary>
        public void ReadMail()
        {
            if (this.SelectedMail != null)
            {
                if (this.SelectedMail.m_bNew)
                {
                    this.SelectedMail.m_bNew = false;
                    DlgBase<DlgMailList, DlgMailListBehaviour>.singleton.Show(DlgMailList.enumDlgType.ReadMail);
                    DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.singleton.RefreshMailCount();
                    MsgClientReqHaveReadMail content = new MsgClientReqHaveReadMail();
                    content.m_uiID = this.SelectedMail.m_uiID;
                    Client.Instance.Network.Send(content);
                }
                if (!DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.SetVisible(true);
                }
                else
                {
                    DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>.singleton.Refresh();
                }
            }
        }

        /// <summary>
        /// Puts in new lists rather than clearing the old ones. HasNewMail is set through its
        /// property, so the joystick dialog is notified as well.
        /// </summary>
        public void Reset()
        {
            this.m_mailList = new List<ClientMailData>();
            this.m_selectedMail = null;
            this.m_selectedMailList = new List<ClientMailData>();
            this.m_newMail = null;
            this.m_strTargetName = string.Empty;
            this.HasNewMail = false;
        }

        /// <summary>
        /// Sends a delete for the selected mail without checking CanDelMail; a HaveAccessory reply
        /// is handled in OnMsgServerAckDeleteMail.
        /// </summary>
        public void SendDeleteMailReq()
        {
            if (this.SelectedMail != null)
            {
                MsgClientReqDeleteMail content = new MsgClientReqDeleteMail();
                content.m_uiID = this.SelectedMail.m_uiID;
                Client.Instance.Network.Send(content);
            }
        }

        public void SendGetMailAccessoryReq()
        {
            if (this.SelectedMail != null)
            {
                MsgClientReqGetMailAccessory content = new MsgClientReqGetMailAccessory();
                content.m_uiID = this.SelectedMail.m_uiID;
                Client.Instance.Network.Send(content);
            }
        }

        /// <summary>
        /// Orders by descending creation time: a mail created at 200 comes before one created at
        /// 100. Equal times return 0, and List.Sort is unstable, so the order of such mails is not
        /// fixed.
        /// </summary>
        private int SortByCreateTime(ClientMailData a, ClientMailData b)
        {
            if (a.m_uiCreateTime > b.m_uiCreateTime)
            {
                return -1;
            }
            if (a.m_uiCreateTime < b.m_uiCreateTime)
            {
                return 1;
            }
            return 0;
        }

        public static Mail Instance
        {
            get
            {
                return m_Instance;
            }
        }

        public List<ClientMailData> MailList
        {
            get
            {
                return this.m_mailList;
            }
        }

        public ClientMailData SelectedMail
        {
            get
            {
                return this.m_selectedMail;
            }
            set
            {
                this.m_selectedMail = value;
            }
        }

        public List<ClientMailData> SelectedMailList
        {
            get
            {
                return this.m_selectedMailList;
            }
            set
            {
                this.m_selectedMailList = value;
            }
        }

        public ClientMailData NewMail
        {
            get
            {
                return this.m_newMail;
            }
            set
            {
                this.m_newMail = value;
            }
        }

        public string TargetName
        {
            get
            {
                return this.m_strTargetName;
            }
            set
            {
                this.m_strTargetName = value;
            }
        }

        public bool HasNewMail
        {
            get
            {
                return this.m_hasNewMail;
            }
            // Every assignment, false included, notifies the joystick dialog.
            set
            {
                this.m_hasNewMail = value;
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.InformNewMail();
            }
        }

        /// <summary>
        /// Scans the whole list on each call and counts the mails flagged new; an empty list gives
        /// 0.
        /// </summary>
        public int UnreadMailCount
        {
            get
            {
                int num = 0;
                foreach (ClientMailData data in this.MailList)
                {
                    if (data.m_bNew)
                    {
                        num++;
                    }
                }
                return num;
            }
        }
    }
}
