/*
 * Shows the mail selected in the mail list. Take asks the server for its attachments, Delete asks
 * it to delete the mail; MailManager updates the list and this dialog on the answers.
 */
using Game.UI.UICommon;
using App.Tiles;

namespace Game.UI
{
	public class DlgMailReceive : DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>
	{
		public override string fileName { get { return "DlgMailReceive.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Take.RegisterClickEventHandler(OnTakeClick);
			uiBehaviour.m_Button_Delete.RegisterClickEventHandler(OnDeleteClick);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		protected override void OnShow()
		{
			Refresh();
		}

		protected override void OnRefresh()
		{
			var mail = MailManager.Instance.SelectedMail;
			if (mail == null)
			{
				return;
			}
			uiBehaviour.m_Label_Title.SetText(mail.title);
			uiBehaviour.m_Label_Sender.SetText(mail.sender_name);
			uiBehaviour.m_Label_Money.SetText(mail.money.ToString());
		}

		private bool OnTakeClick(IXUIButton button)
		{
			MailManager.Instance.SendMailTake();
			return true;
		}

		private bool OnDeleteClick(IXUIButton button)
		{
			MailManager.Instance.SendMailDelete();
			return true;
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
