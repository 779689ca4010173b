using System.Collections.Generic;
using Game.UI.UICommon;
using Game.Logic;
using Game.Msg;

namespace Game.UI
{
	// Recruiting monsters for the ships: one draw of quality 3, 4 or 5, or ten of quality 5, for battle or ship members.
	public class DlgShipExplorationGacha : DlgBase<DlgShipExplorationGacha, DlgShipExplorationGachaBehaviour>
	{
		private MsgServerAckExpeditionRecruitInfo m_Info;
		private List<ExpeditionMonsterData> m_Recruited = new List<ExpeditionMonsterData>();

		public override string fileName { get { return "DlgShipExplorationGacha.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
			uiBehaviour.m_Button_GachaQuality3.RegisterClickEventHandler(OnGacha3Click);
			uiBehaviour.m_Button_GachaQuality4.RegisterClickEventHandler(OnGacha4Click);
			uiBehaviour.m_Button_GachaQuality5.RegisterClickEventHandler(OnGacha5Click);
			uiBehaviour.m_Button_GachaTenQuality5.RegisterClickEventHandler(OnGachaTen5Click);
			uiBehaviour.m_Checkbox_BattleMember.RegisterOnCheckEventHandler(OnTypeCheck);
			uiBehaviour.m_Checkbox_ShipMember.RegisterOnCheckEventHandler(OnTypeCheck);
		}

		protected override void OnShow()
		{
			UpdateTimerAndCost();
			RefreshMembers();
		}

		// The recruit offer of one type.
		public void Show(MsgServerAckExpeditionRecruitInfo info)
		{
			m_Info = info;
			m_Recruited.Clear();
			if (IsVisible()) { UpdateTimerAndCost(); RefreshMembers(); }
			else SetVisible(true);
		}

		// The monsters just recruited.
		public void Show(List<ExpeditionMonsterData> recruited)
		{
			m_Recruited = recruited ?? new List<ExpeditionMonsterData>();
			if (IsVisible()) RefreshMembers();
			else SetVisible(true);
		}

		private EExpeditionRecruitType RecruitType
		{
			get { return m_Info != null ? (EExpeditionRecruitType)m_Info.m_ebtType : EExpeditionRecruitType.eExpeditionRecruitType_Explore; }
		}

		public void UpdateTimerAndCost()
		{
			if (!Prepared || !IsVisible() || m_Info == null) return;
			DlgShipExplorationGachaBehaviour ui = uiBehaviour;
			ui.m_Label_GoldQuality3.SetText(m_Info.m_usQuality3RepeatCost.ToString());
			ui.m_Label_GoldQuality4.SetText(m_Info.m_usQuality4RepeatCost.ToString());
			ui.m_Label_GoldQuality5.SetText(m_Info.m_usQuality5RepeatCost.ToString());
			ui.m_Label_GoldTenQuality5.SetText((m_Info.m_usQuality5RepeatCost * 10).ToString());
			ui.m_Label_TenQuality5DiscountTimes.SetText(m_Info.m_btQuality5DiscountTimes.ToString());
			ui.m_Checkbox_BattleMember.bChecked = RecruitType == EExpeditionRecruitType.eExpeditionRecruitType_Combat;
			ui.m_Checkbox_ShipMember.bChecked = RecruitType == EExpeditionRecruitType.eExpeditionRecruitType_Explore;
		}

		private void RefreshMembers()
		{
			if (!Prepared || !IsVisible()) return;
			IXUIList list = uiBehaviour.m_List_Member;
			list.Clear();
			foreach (ExpeditionMonsterData monster in m_Recruited)
			{
				IXUIListItem item = list.AddListItem();
				if (item == null) continue;
				item.Data = monster;
				item.SetText("Label_Level", monster.m_usLevel.ToString());
			}
			uiBehaviour.m_Group_NotTen.SetVisible(m_Recruited.Count < 10);
		}

		private bool OnCloseClick(IXUIButton btn) { SetVisible(false); return true; }
		private bool OnGacha3Click(IXUIButton btn) { Expedition.Instance.RecruitMonster(3, false, RecruitType); return true; }
		private bool OnGacha4Click(IXUIButton btn) { Expedition.Instance.RecruitMonster(4, false, RecruitType); return true; }
		private bool OnGacha5Click(IXUIButton btn) { Expedition.Instance.RecruitMonster(5, false, RecruitType); return true; }
		private bool OnGachaTen5Click(IXUIButton btn) { Expedition.Instance.RecruitMonster(5, true, RecruitType); return true; }

		// Switching between battle and ship members asks for the offer of that type.
		private bool OnTypeCheck(IXUICheckBox box)
		{
			if (!box.bChecked) return true;
			EExpeditionRecruitType type = box == uiBehaviour.m_Checkbox_BattleMember ? EExpeditionRecruitType.eExpeditionRecruitType_Combat : EExpeditionRecruitType.eExpeditionRecruitType_Explore;
			if (type != RecruitType) Expedition.Instance.RecruitMonster(type);
			return true;
		}
	}
}
