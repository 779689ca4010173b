/*
 * Mail window: holds either the inbox or the composer, chosen by m_ShowType. SendMail opens the
 * composer addressed to a friend; closing hides both.
 */
using Game.Logic;
using Game.UI.UICommon;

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
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Label_Inbox.SetText(RoleMail.Instance.MailList.Count.ToString());
            DlgMailInbox.singleton.SetVisible(m_ShowType == ShowType.ShowMailBox);
            DlgMailNew.singleton.SetVisible(m_ShowType == ShowType.ShowNewMail);
        }

        public void SendMail(RelationWrapper info)
        {
            m_ShowType = ShowType.ShowNewMail;
            if (DlgMailNew.singleton.Prepared)
            {
                DlgMailNew.singleton.ClearAllInfo();
            }
            DlgMailNew.singleton.SetMailReciever(info);
            SetVisible(true);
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
