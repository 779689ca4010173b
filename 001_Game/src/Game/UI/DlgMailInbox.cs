/*
 * Inbox page of the mail window: the mails of RoleMail a page at a time, the selected mail's
 * sender, theme, text and attachment, the read, take and delete requests through RoleMail, and
 * the reply to the selected mail.
 */
using System.Collections.Generic;
using Game.Logic;
using Game.UI.UICommon;
using Game.Data;
using client.protocol;

namespace Game.UI
{
    public class DlgMailInbox : DlgBase<DlgMailInbox, DlgMailInboxBehaviour>
    {
        private const int PageSize = 5;
        private int m_Page;
        private uint m_SelectedMailID;

        public override string fileName
        {
            get { return "DlgMailInbox.UI"; }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no attachment slot; it gets the one ShowMail fills.
            if (uiBehaviour.m_Group_Item.Count == 0) uiBehaviour.m_Group_Item.AddListItem();
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Reply.RegisterClickEventHandler(OnClickReply);
            uiBehaviour.m_Button_Delete.RegisterClickEventHandler(OnClickDelete);
            uiBehaviour.m_Button_DeleteAll.RegisterClickEventHandler(OnClickDeleteAll);
            uiBehaviour.m_Button_Extract.RegisterClickEventHandler(OnClickExtract);
            uiBehaviour.m_Button_ExtractAll.RegisterClickEventHandler(OnClickExtractAll);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnClickLeft);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnClickRight);
            uiBehaviour.m_List_Mail.RegisterListOnClickEventHandler(OnClickMail);
        }

        protected override void OnShow()
        {
            m_Page = 0;
            m_SelectedMailID = 0;
            Refresh();
        }

        public void RefreshMailList()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            List<ClientMail> mails = RoleMail.Instance.MailList;
            int pages = (mails.Count + PageSize - 1) / PageSize;
            if (m_Page >= pages)
            {
                m_Page = pages > 0 ? pages - 1 : 0;
            }
            uiBehaviour.m_Label_NoMail.SetVisible(mails.Count == 0);
            uiBehaviour.m_Label_Page.SetText(string.Format("{0}/{1}", pages > 0 ? m_Page + 1 : 0, pages));
            uiBehaviour.m_Button_Left.SetEnable(m_Page > 0);
            uiBehaviour.m_Button_Right.SetEnable(m_Page + 1 < pages);
            uiBehaviour.m_List_Mail.Clear();
            for (int i = m_Page * PageSize; i < mails.Count && i < (m_Page + 1) * PageSize; i++)
            {
                IXUIListItem item = uiBehaviour.m_List_Mail.AddListItem();
                if (item != null)
                {
                    item.SetText("Label_Sender", Define.GetStringFromOctets(mails[i].m_oMail.m_strSenderName));
                    item.SetText("Label_Theme", Define.GetStringFromOctets(mails[i].m_oMail.m_strTitle));
                    item.UId = mails[i].m_dwMailID;
                }
            }
            ShowMail(mails.Find(m => m.m_dwMailID == m_SelectedMailID));
        }

        private void ShowMail(ClientMail mail)
        {
            m_SelectedMailID = mail != null ? mail.m_dwMailID : 0;
            uiBehaviour.m_Label_SenderMessage.SetText(mail != null ? Define.GetStringFromOctets(mail.m_oMail.m_strSenderName) : string.Empty);
            uiBehaviour.m_Label_ThemeMessage.SetText(mail != null ? Define.GetStringFromOctets(mail.m_oMail.m_strTitle) : string.Empty);
            uiBehaviour.m_Label_Message.SetText(mail != null ? Define.GetStringFromOctets(mail.m_oMail.m_strContent) : string.Empty);
            IXUIListItem slot = uiBehaviour.m_Group_Item.GetItemByIndex(0);
            if (slot == null)
            {
                return;
            }
            slot.Clear();
            Item item = mail != null ? ItemManager.Instance.GetItem((int)mail.m_oMail.m_oItem.m_oItemBase.m_dwItemID) : null;
            if (item != null)
            {
                slot.SetIconTexture(item.Base.IconFile);
                slot.SetQuality(item.Base.Quality);
                slot.SetText("Label_Num", mail.m_oMail.m_oItem.m_oItemBase.m_wItemCount.ToString());
            }
        }

        public bool OnClickMail(IXUIListItem item)
        {
            ClientMail mail = RoleMail.Instance.MailList.Find(m => m.m_dwMailID == item.UId);
            ShowMail(mail);
            if (mail != null)
            {
                RoleMail.Instance.SendReadMail(mail.m_dwMailID);
            }
            return true;
        }

        public bool OnClickReply(IXUIButton button)
        {
            ClientMail mail = RoleMail.Instance.MailList.Find(m => m.m_dwMailID == m_SelectedMailID);
            if (mail != null)
            {
                DlgMailMain.singleton.ReplyMail(mail);
            }
            return true;
        }

        public bool OnClickDelete(IXUIButton button)
        {
            if (m_SelectedMailID != 0)
            {
                RoleMail.Instance.SendDelMail(m_SelectedMailID);
            }
            return true;
        }

        public bool OnClickDeleteAll(IXUIButton button)
        {
            RoleMail.Instance.SendDelAllMail();
            return true;
        }

        public bool OnClickExtract(IXUIButton button)
        {
            if (m_SelectedMailID != 0)
            {
                RoleMail.Instance.SendGetMailAccessory(m_SelectedMailID);
            }
            return true;
        }

        public bool OnClickExtractAll(IXUIButton button)
        {
            RoleMail.Instance.SendGetAllMailAccessory();
            return true;
        }

        public bool OnClickLeft(IXUIButton button)
        {
            if (m_Page > 0)
            {
                m_Page--;
                Refresh();
            }
            return true;
        }

        public bool OnClickRight(IXUIButton button)
        {
            m_Page++;
            Refresh();
            return true;
        }
    }
}
