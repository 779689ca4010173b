// The zodiac main window; HUD buttons, the quick menu and the zodiac ticket item open it on one of its parts.
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgZodiacMain : DlgBase<DlgZodiacMain, DlgZodiacMainBehaviour>
	{
		public enum ShowType
		{
			Main,
			ProtectGem,
			ShowOther,
			Ticket,
		}

		private ShowType m_eShowType = ShowType.Main;

		public override string fileName { get { return "DlgZodiacMain.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		public void SetShowType(ShowType type)
		{
			m_eShowType = type;
			if (IsVisible())
			{
				Refresh();
				return;
			}
			SetVisible(true);
		}

		public void WakeUpUI(ShowType type) { SetShowType(type); }

		public void Show(ShowType type) { SetShowType(type); }

		protected override void OnShow() { ApplyShowType(); }

		protected override void OnRefresh() { ApplyShowType(); }

		private void ApplyShowType()
		{
			uiBehaviour.m_Group_Main.SetVisible(m_eShowType == ShowType.Main);
			uiBehaviour.m_Group_ProtectGem.SetVisible(m_eShowType == ShowType.ProtectGem);
			uiBehaviour.m_Group_ShowOther.SetVisible(m_eShowType == ShowType.ShowOther);
			uiBehaviour.m_Group_Ticket.SetVisible(m_eShowType == ShowType.Ticket);
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
