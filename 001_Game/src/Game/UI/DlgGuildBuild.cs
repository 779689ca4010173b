// The create-guild window; Guild closes it when the server accepts the new guild.
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgGuildBuild : DlgBase<DlgGuildBuild, DlgGuildBuildBehaviour>
	{
		public override string fileName { get { return "DlgGuildBuild.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_OK.RegisterClickEventHandler(OnOKClick);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		protected override void OnShow()
		{
			uiBehaviour.m_Input_Name.SetText("");
		}

		private bool OnOKClick(IXUIButton button)
		{
			string name = uiBehaviour.m_Input_Name.GetText();
			if (string.IsNullOrEmpty(name))
			{
				return true;
			}
			Guild.Instance.SendMsgCreateGuild(name);
			return true;
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
