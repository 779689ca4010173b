using System.Collections.Generic;
using Game.UI.UICommon;
using Game.Logic;
using Game.Msg;
using Game.Data;

namespace Game.UI
{
	// The main ship exploration screen over Expedition: level and experience, action points, recruits,
	// ships with their crews and tasks, explored areas and the depositary.
	public class DlgShipExploration : DlgBase<DlgShipExploration, DlgShipExplorationBehaviour>
	{
		private ExpeditionShipType m_ShipType = ExpeditionShipType.Default;
		private int m_SelectedShip;
		private ulong m_SelectedMonster;

		public override string fileName { get { return "DlgShipExploration.UI"; } }

		public ExpeditionShipType ShipType { get { return m_ShipType; } }

		public void SetShipType(ExpeditionShipType shipType) { m_ShipType = shipType; }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
			uiBehaviour.m_Button_Gacha.RegisterClickEventHandler(OnGachaClick);
			uiBehaviour.m_Button_ReturnHome.RegisterClickEventHandler(OnReturnHomeClick);
			uiBehaviour.m_Button_RefreshTask.RegisterClickEventHandler(OnRefreshTaskClick);
			uiBehaviour.m_List_Ship.RegisterListOnSelectEventHandler(OnShipSelect);
			uiBehaviour.m_List_Depositary.RegisterListOnSelectEventHandler(OnMonsterSelect);
			uiBehaviour.m_List_World.RegisterListOnClickEventHandler(OnAreaClick);
			uiBehaviour.m_List_Task.RegisterListOnClickEventHandler(OnTaskClick);
		}

		protected override void OnShow()
		{
			RefreshStatus();
			RefreshBoard();
			RefreshTaskList();
			RefreshWorldList();
			RefreshDepositary();
		}

		private bool Ready { get { return Prepared && IsVisible(); } }
		private ExpeditionData Data { get { return Expedition.Instance.CurExpeditionData; } }

		private bool OnCloseClick(IXUIButton btn) { SetVisible(false); return true; }
		private bool OnGachaClick(IXUIButton btn) { Expedition.Instance.RecruitMonster(EExpeditionRecruitType.eExpeditionRecruitType_Explore); return true; }
		private bool OnReturnHomeClick(IXUIButton btn) { Expedition.Instance.GetExploreReward(m_SelectedShip); return true; }
		private bool OnRefreshTaskClick(IXUIButton btn) { Expedition.Instance.RefreshTask(); return true; }

		private bool OnShipSelect(IXUIListItem item)
		{
			m_SelectedShip = uiBehaviour.m_List_Ship.GetSelectedIndex();
			RefreshShipInfo((byte)m_SelectedShip);
			RefreshReturnHomeButtonState();
			return true;
		}

		// An area row sends the chosen ship out to an area of that row's group; a task row delegates the task to it.
		private bool OnAreaClick(IXUIListItem item)
		{
			if (item != null) DlgShipExplorationArea.singleton.OpenForArea(m_SelectedShip, item.Id);
			return true;
		}

		private bool OnTaskClick(IXUIListItem item)
		{
			if (item != null) Expedition.Instance.ExecuteDelegateTask(m_SelectedShip, item.Id);
			return true;
		}

		private bool OnMonsterSelect(IXUIListItem item)
		{
			ExpeditionMonsterData monster = item == null ? null : item.Data as ExpeditionMonsterData;
			if (monster != null) RefreshSelectMonsterItem(monster.m_ulGUID);
			return true;
		}

		public void RefreshStatus()
		{
			RefreshExpeditionProgressBar();
			RefreshActionPoint();
			RefreshRecruitNum();
			RefreshReturnHomeButtonState();
			if (!Ready) return;
			uiBehaviour.m_Label_Status.SetText(Expedition.Instance.IsShipDoingTask(m_SelectedShip) || Expedition.Instance.IsShipExploring(m_SelectedShip) ? "1" : "0");
		}

		public void RefreshReturnHomeButtonState()
		{
			if (!Ready) return;
			uiBehaviour.m_Button_ReturnHome.SetEnable(Expedition.Instance.NewExploreAward);
		}

		public void RefreshRecruitNum()
		{
			if (!Ready) return;
			uiBehaviour.m_Label_RecruitNum.SetText(Expedition.Instance.LeftRecruitCount.ToString());
		}

		public void RefreshActionPoint()
		{
			if (!Ready) return;
			uiBehaviour.m_Label_ActionPoint.SetText(Expedition.Instance.ActionPoint.ToString());
		}

		public void RefreshExpeditionProgressBar()
		{
			if (!Ready) return;
			uiBehaviour.m_Label_Level.SetText(Expedition.Instance.Level.ToString());
			uiBehaviour.m_Progress_Exp.value = Expedition.Instance.Experience > 0 ? 1f - 1f / (1f + Expedition.Instance.Experience / 100f) : 0f;
		}

		public void RefreshMonsterExpProgressBar()
		{
			if (!Ready) return;
			ExpeditionMonsterData monster = Expedition.Instance.GetMonsterFromDepositaryOrShip(m_SelectedMonster);
			uiBehaviour.m_Progress_MonsterExp.value = monster == null ? 0f : 1f - 1f / (1f + monster.m_uiExp / 100f);
		}

		// The ships with their crews.
		public void RefreshBoard()
		{
			if (!Ready || Data == null) return;
			IXUIList list = uiBehaviour.m_List_Ship;
			list.Clear();
			for (int i = 0; i < Data.m_oVecShip.Count; i++)
			{
				IXUIListItem item = list.AddListItem();
				if (item == null) continue;
				item.Id = i;
				FillShip(item, i);
			}
			RefreshMonsterExpProgressBar();
		}

		public void RefreshShipInfo(byte shipId)
		{
			if (!Ready) return;
			IXUIListItem item = uiBehaviour.m_List_Ship.GetItemByIndex(shipId);
			if (item != null) FillShip(item, shipId);
			RefreshStatus();
		}

		// The ship has moved to another area: its line and the area list change.
		public void RefreshWMShip(byte shipId)
		{
			RefreshShipInfo(shipId);
			RefreshWorldList();
		}

		private void FillShip(IXUIListItem item, int shipId)
		{
			if (Data == null || shipId >= Data.m_oVecShip.Count) return;
			ExpeditionShipData ship = Data.m_oVecShip[shipId];
			item.SetText("Label_Name", Expedition.Instance.GetShipName(shipId));
			item.SetText("Label_Combat", Expedition.Instance.GetCombat(shipId).ToString());
			item.SetText("Label_Explore", Expedition.Instance.GetExplore(shipId).ToString());
			item.SetText("Label_Wisdom", Expedition.Instance.GetWisdom(shipId).ToString());
			item.SetText("Label_Crew", ship.m_oVecShipMonster.Count.ToString());
		}

		public void RefreshTaskList()
		{
			if (!Ready || Data == null) return;
			IXUIList list = uiBehaviour.m_List_Task;
			list.Clear();
			foreach (uint taskId in Data.m_oVecTaskList)
			{
				DataExpeditionTask task = DataExpeditionTaskManager.Instance.GetDataByTaskID((int)taskId);
				IXUIListItem item = list.AddListItem();
				if (item == null) continue;
				item.Id = (int)taskId;
				item.SetText("Label_Name", task != null ? task.TaskName : taskId.ToString());
			}
		}

		public void RefreshWorldList()
		{
			if (!Ready || Data == null) return;
			IXUIList list = uiBehaviour.m_List_World;
			list.Clear();
			foreach (DataExpeditionArea area in DataExpeditionAreaManager.Instance.DataList)
			{
				IXUIListItem item = list.AddListItem();
				if (item == null) continue;
				item.Id = area.AreaID;
				item.SetText("Label_Name", area.AreaID.ToString());
				item.SetText("Label_State", Expedition.Instance.GetAreaExploreState(area.AreaID, area.BlockID) ? "1" : "0");
			}
		}

		public void RefreshDepositary()
		{
			if (!Ready || Data == null) return;
			IXUIList list = uiBehaviour.m_List_Depositary;
			list.Clear();
			foreach (ExpeditionMonsterData monster in Data.m_oVecMonsterDepositary)
			{
				IXUIListItem item = list.AddListItem();
				if (item == null) continue;
				item.Data = monster;
				item.SetText("Label_Level", monster.m_usLevel.ToString());
				item.SetText("Label_Lock", monster.m_bIsLock ? "1" : "0");
			}
		}

		public void RefreshSelectMonsterItem(ulong guid)
		{
			m_SelectedMonster = guid;
			RefreshDepositary();
			RefreshMonsterExpProgressBar();
		}

		public void RefreshLockState(ulong guid)
		{
			if (Expedition.Instance.GetMonsterFromDepositaryOrShip(guid) != null) RefreshDepositary();
		}
	}
}
