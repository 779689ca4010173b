// The PK target list that the HUD's PKMap box alternates with the radar; ActorRegistry refreshes it on new targets/invites.
using System.Collections.Generic;
using Flags;
using Game.UI.UICommon;
using Gameplay;

namespace Game.UI
{
	public class DlgPKList : DlgBase<DlgPKList, DlgPKListBehaviour>
	{
		private List<uint> m_listIds = new List<uint>();

		public override string fileName { get { return "DlgPKList.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_List_Player.RegisterListOnClickEventHandler(OnPlayerClick);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		// Opens only when ActorRegistry has candidates; callers test IsVisible afterwards.
		public void Show(bool bShow)
		{
			if (!bShow)
			{
				SetVisible(false);
				return;
			}
			RefreshList(true);
		}

		public void Open(bool bShow) { Show(bShow); }

		public void RefreshList(bool bOpen)
		{
			m_listIds = ActorRegistry.Instance.GetTargetCandidates();
			if (!IsVisible())
			{
				if (!bOpen || m_listIds.Count == 0)
				{
					return;
				}
				SetVisible(true);
				return;
			}
			Fill();
		}

		protected override void OnShow() { Fill(); }

		private void Fill()
		{
			if (!Prepared)
			{
				return;
			}
			IXUIList list = uiBehaviour.m_List_Player;
			list.Clear();
			foreach (uint id in m_listIds)
			{
				EntityBase player = ActorRegistry.Instance.GetEntity(id);
				if (player == null)
				{
					continue;
				}
				IXUIListItem item = list.AddListItem();
				item.UId = id;
				item.SetText("Label_Name", player.GetName());
				item.SetText("Label_Level", player.GetLevel().ToString());
			}
			list.Reposition();
		}

		private bool OnPlayerClick(IXUIListItem item)
		{
			ActorRegistry.Instance.SelectTarget(item.UId);
			return true;
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
