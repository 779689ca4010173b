// The guild list window; it asks Guild for a page on show, and Guild refreshes it when the page arrives.
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgGuildList : DlgBase<DlgGuildList, DlgGuildListBehaviour>
	{
		public override string fileName { get { return "DlgGuildList.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_PrevPage.RegisterClickEventHandler(OnPrevPageClick);
			uiBehaviour.m_Button_NextPage.RegisterClickEventHandler(OnNextPageClick);
			uiBehaviour.m_Button_Create.RegisterClickEventHandler(OnCreateClick);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		protected override void OnShow()
		{
			Guild.Instance.SendMsgClientReqGuildList(Guild.Instance.GuildListCurPage);
		}

		protected override void OnRefresh()
		{
			IXUIList list = uiBehaviour.m_List_Guild;
			list.Clear();
			for (int i = 0; i < Guild.Instance.GuildList.Count; i++)
			{
				list.AddListItem().Id = i;
			}
			list.Reposition();
			uiBehaviour.m_Button_PrevPage.SetEnable(Guild.Instance.GuildListCurPage > 0);
			uiBehaviour.m_Button_NextPage.SetEnable(Guild.Instance.GuildListCurPage + 1 < Guild.Instance.GuildListPageCount);
		}

		private bool OnPrevPageClick(IXUIButton button)
		{
			if (Guild.Instance.GuildListCurPage > 0)
			{
				Guild.Instance.SendMsgClientReqGuildList(Guild.Instance.GuildListCurPage - 1);
			}
			return true;
		}

		private bool OnNextPageClick(IXUIButton button)
		{
			if (Guild.Instance.GuildListCurPage + 1 < Guild.Instance.GuildListPageCount)
			{
				Guild.Instance.SendMsgClientReqGuildList(Guild.Instance.GuildListCurPage + 1);
			}
			return true;
		}

		private bool OnCreateClick(IXUIButton button)
		{
			DlgGuildBuild.singleton.SetVisible(true);
			return true;
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
