/*
 * Mail window: holds either the inbox or the composer, chosen by m_ShowType and by its two tabs.
 * The new-mail tab opens an empty composer, SendMail one addressed to a friend and ReplyMail one
 * answering a mail read; closing hides both.
 */
using Game.Logic;
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
    public class DlgMailMain : DlgBase<DlgMailMain, DlgMailMainBehaviour>
    {
        public enum ShowType
        {
            ShowMailBox,
            ShowNewMail,
        }

        public ShowType m_ShowType = ShowType.ShowMailBox;

        public override string fileName
        {
            get { return "DlgMailMain.UI"; }
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_Checkbox_Inbox.RegisterOnClickEventHandler(box => ShowPage(ShowType.ShowMailBox));
            uiBehaviour.m_Checkbox_NewMail.RegisterOnClickEventHandler(box => ShowPage(ShowType.ShowNewMail));
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Label_Inbox.SetText(RoleMail.Instance.MailList.Count.ToString());
            uiBehaviour.m_Checkbox_Inbox.bChecked = m_ShowType == ShowType.ShowMailBox;
            uiBehaviour.m_Checkbox_NewMail.bChecked = m_ShowType == ShowType.ShowNewMail;
            DlgMailInbox.singleton.SetVisible(m_ShowType == ShowType.ShowMailBox);
            DlgMailNew.singleton.SetVisible(m_ShowType == ShowType.ShowNewMail);
        }

        public void SendMail(RelationWrapper info)
        {
            ShowPage(ShowType.ShowNewMail);
            DlgMailNew.singleton.SetMailReciever(info);
        }

        // The composer, answering the mail: addressed to its sender, with the reply's theme.
        public void ReplyMail(ClientMail mail)
        {
            ShowPage(ShowType.ShowNewMail);
            DlgMailNew.singleton.SetMailReciever(mail);
        }

        // Shows the page of the type; a new composer starts empty.
        public bool ShowPage(ShowType type)
        {
            m_ShowType = type;
            if (DlgMailNew.singleton.Prepared)
            {
                DlgMailNew.singleton.ClearAllInfo();
            }
            SetVisible(true);
            return true;
        }

        public bool OnClickClose(IXUIButton button)
        {
            DlgMailInbox.singleton.SetVisible(false);
            DlgMailNew.singleton.CloseDlg();
            DlgMailConsigneeList.singleton.SetVisible(false);
            m_ShowType = ShowType.ShowMailBox;
            SetVisible(false);
            return true;
        }
    }
}
