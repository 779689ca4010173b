/*
 * Shows the friend rewards three to a page, filtered by four tab checkboxes, each with a badge
 * count. Init creates the three reusable slots once and checks the first tab, and RegisterEvent
 * wires up the tabs and the page arrows. Every tab change or page move updates the shared tab and
 * page fields and calls FillContent. FillContent reloads the rewards for the tab from
 * RewardManager, works out the page count, fills the three slots and writes the page label. A
 * claim button reads the reward stored in its slot's Data and sends a FriendRewardRequest with
 * that reward's ID.
 */
using System.Collections.Generic;
using App.Configuration;
using App.Tiles;
using Catalog;
using Core;
using Dispatch;
using Flags;
using Game.UI;
using Game.UI.UICommon;
using Localization;
using Platform;

namespace Game.UI
{
	public class DlgFriendReward : DlgBase<DlgFriendReward, DlgFriendRewardBehaviour>
	{
		/// <summary>
		/// One value per tab checkbox: All is Function01, and Category1 to Category3 are Function02
		/// to Function04, as set by the check handlers.
		/// </summary>
		public enum enumRewardTab
		{
			All = 0,
			Category1 = 1,
			Category2 = 2,
			Category3 = 3,
		}

		/// <summary>
		/// Rewards for the current tab, replaced on every FillContent; the slots index into it by
		/// page.
		/// </summary>
		private List<RewardInfo> m_rRewardList = new List<RewardInfo>();
		/// <summary>
		/// Slots per page, and also the number of list items Init creates, so changing it changes
		/// both the paging and the slot count.
		/// </summary>
		private const int _ItemCountPerPage = 3;
		private enumRewardTab m_enumRewardTab = enumRewardTab.All;
		/// <summary>
		/// Slot list items, created once in Init and reused for every page.
		/// </summary>
		private IXUIListItem[] m_RewardItem = new IXUIListItem[_ItemCountPerPage];
		/// <summary>
		/// The nested item slot inside each reward slot, or null when that reward slot has no inner
		/// list.
		/// </summary>
		private IXUIListItem[] m_ItemItem = new IXUIListItem[_ItemCountPerPage];
		/// <summary>
		/// Zero-based current page, reset to 0 on every tab change.
		/// </summary>
		private uint m_nPage = 0;
		/// <summary>
		/// Page count from the last FillContent that got a non-null list; such a fill sets it to at
		/// least 1.
		/// </summary>
		private uint m_nPageCount = 0;

		public override string fileName
		{
			get
			{
				return StringTable.FriendRewardDialogName();
			}
		}

		public override int layer
		{
			get
			{
				return -1;
			}
		}

		/// <summary>
		/// Builds the fixed slots that FillContent indexes without creating items, so Init must
		/// come first. It also resets the tab and page to match the checked first checkbox.
		/// </summary>
		public override void Init()
		{
			m_enumRewardTab = enumRewardTab.All;
			m_nPage = 0;

			for (int i = 0; i < _ItemCountPerPage; i++)
			{
				m_RewardItem[i] = this.behaviour.m_List_Reward.AddListItem();
				if (m_RewardItem[i].Lists.Count > 0)
				{
					m_ItemItem[i] = m_RewardItem[i].Lists[0].AddListItem();
				}
				else
				{
					m_ItemItem[i] = null;
				}
			}

			this.behaviour.m_Checkbox_Function01.bChecked = true;
			this.behaviour.m_Checkbox_Function02.bChecked = false;
			this.behaviour.m_Checkbox_Function03.bChecked = false;
			this.behaviour.m_Checkbox_Function04.bChecked = false;
		}

		public override void Reset()
		{
		}

		public override void RegisterEvent()
		{
			// Each tab handler resets to page 0 and refills; the arrow handlers move one page
			// within bounds.
			this.behaviour.m_Checkbox_Function01.RegisterOnCheckEventHandler(OnCheckboxFunction01Check);
			this.behaviour.m_Checkbox_Function02.RegisterOnCheckEventHandler(OnCheckboxFunction02Check);
			this.behaviour.m_Checkbox_Function03.RegisterOnCheckEventHandler(OnCheckboxFunction03Check);
			this.behaviour.m_Checkbox_Function04.RegisterOnCheckEventHandler(OnCheckboxFunction04Check);
			this.behaviour.m_Button_Left.RegisterClickEventHandler(OnLeftClickHandler);
			this.behaviour.m_Button_Right.RegisterClickEventHandler(OnRightClickHandler);
		}

		protected override void RefreshView()
		{
			FillContent();
		}

		private bool OnCheckboxFunction01Check(IXUICheckBox checkbox)
		{
			// A null checkbox is ignored but still reported as handled.
			if (checkbox == null)
			{
				return true;
			}
			
			// The page is reset because the old page number may not exist in the new tab's list.
			m_nPage = 0;
			m_enumRewardTab = enumRewardTab.All;
			FillContent();
			return true;
		}

		private bool OnCheckboxFunction02Check(IXUICheckBox checkbox)
		{
			if (checkbox == null)
			{
				return true;
			}
			
			m_nPage = 0;
			m_enumRewardTab = enumRewardTab.Category1;
			FillContent();
			return true;
		}

		private bool OnCheckboxFunction03Check(IXUICheckBox checkbox)
		{
			if (checkbox == null)
			{
				return true;
			}
			
			m_nPage = 0;
			m_enumRewardTab = enumRewardTab.Category2;
			FillContent();
			return true;
		}

		private bool OnCheckboxFunction04Check(IXUICheckBox checkbox)
		{
			if (checkbox == null)
			{
				return true;
			}
			
			m_nPage = 0;
			m_enumRewardTab = enumRewardTab.Category3;
			FillContent();
			return true;
		}

		private bool OnLeftClickHandler(IXUIButton btn)
		{
			// Already on the first page, so nothing changes.
			if (m_nPage <= 0)
			{
				return true;
			}

			m_nPage--;
			FillContent();
			return true;
		}

		private bool OnRightClickHandler(IXUIButton btn)
		{
			// Stops at the last page: with 3 pages, m_nPage never goes past 2.
			if (m_nPage >= m_nPageCount - 1)
			{
				return true;
			}

			m_nPage++;
			FillContent();
			return true;
		}

		/// <summary>
		/// Sort comparer that puts claimable (Take_Reward) rewards before all others and then lower
		/// IDs first. A null reward sorts before any non-null one.
		/// </summary>
		private static int CompareFuncGetReward(RewardInfo a, RewardInfo b)
		{
			if (a == b)
			{
				return 0;
			}
			
			if (a == null)
			{
				return -1;
			}

			if (b == null)
			{
				return 1;
			}
			
			AwardManager.RewardState stateA = AwardManager.GetRewardState(a);
			AwardManager.RewardState stateB = AwardManager.GetRewardState(b);

			if (stateA == AwardManager.RewardState.Take_Reward && stateB != AwardManager.RewardState.Take_Reward)
			{
				return -1;
			}

			if (stateA != AwardManager.RewardState.Take_Reward && stateB == AwardManager.RewardState.Take_Reward)
			{
				return 1;
			}

			if (a.GetID() < b.GetID())
			{
				return -1;
			}

			return 1;
		}

		private void FillContent()
		{
			int count_Type1 = AwardManager.RewardCountByType(AwardManager.RewardCategory.TIMES);
			int count_Type2 = AwardManager.RewardCountByType(AwardManager.RewardCategory.VALUE);
			// The first badge adds two categories together: 2 TIMES rewards and 1 VALUE reward
			// show 3. A total of zero hides the badge.
			if (count_Type1 + count_Type2 > 0)
			{
				this.behaviour.m_Group_AwardNum_Check01.SetVisible(true);
				this.behaviour.m_Label_AwardNum_Check01.SetText((count_Type1 + count_Type2).ToString());
			}
			else
			{
				this.behaviour.m_Group_AwardNum_Check01.SetVisible(false);
			}

			int count_Type3 = AwardManager.RewardCountByType(AwardManager.RewardCategory.LEVEL);
			if (count_Type3 > 0)
			{
				this.behaviour.m_Group_AwardNum_Check02.SetVisible(true);
				this.behaviour.m_Label_AwardNum_Check02.SetText(count_Type3.ToString());
			}
			else
			{
				this.behaviour.m_Group_AwardNum_Check02.SetVisible(false);
			}

			int count_Type4 = AwardManager.RewardCountByType(AwardManager.RewardCategory.COUNT);
			if (count_Type4 > 0)
			{
				this.behaviour.m_Group_AwardNum_Check03.SetVisible(true);
				this.behaviour.m_Label_AwardNum_Check03.SetText(count_Type4.ToString());
			}
			else
			{
				this.behaviour.m_Group_AwardNum_Check03.SetVisible(false);
			}

			int count_Type5 = AwardManager.RewardCountByType(AwardManager.RewardCategory.COMHEROWAR);
			if (count_Type5 > 0)
			{
				this.behaviour.m_Group_AwardNum_Check04.SetVisible(true);
				this.behaviour.m_Label_AwardNum_Check04.SetText(count_Type5.ToString());
			}
			else
			{
				this.behaviour.m_Group_AwardNum_Check04.SetVisible(false);
			}

			switch (m_enumRewardTab)
			{
			case enumRewardTab.All:
				// All joins the type-0 and type-1 lists, so the type-1 rewards follow the type-0
				// ones in the slots.
				m_rRewardList = RewardManager.Instance().GetRewardListByType(0);
				List<RewardInfo> listTime2 = RewardManager.Instance().GetRewardListByType(1);

				m_rRewardList.AddRange(listTime2);
				break;
			case enumRewardTab.Category1:
				m_rRewardList = RewardManager.Instance().GetRewardListByType(2);
				break;
			case enumRewardTab.Category2:
				m_rRewardList = RewardManager.Instance().GetRewardListByType(3);
				break;
			case enumRewardTab.Category3:
				m_rRewardList = RewardManager.Instance().GetRewardListByType(4);
				break;
			}

			// A null list ends the refresh after the badges, so the slots, page count and page
			// label keep their previous state.
			if (m_rRewardList == null)
			{
				return;
			}

			if (m_rRewardList.Count == 0)
			{
				// An empty list still counts as one page, so the page label gets a count of 1
				// rather than 0.
				m_nPageCount = 1;
			}
			else
			{
				// Ceiling division: 7 rewards give (7 - 1) / 3 + 1 = 3 pages, and 6 give 2.
				m_nPageCount = (uint)((m_rRewardList.Count - 1) / _ItemCountPerPage + 1);
			}
			
			// First reward on this page. For 7 rewards on page 2, it starts at 6: slot 0 shows
			// reward 6 and slots 1 and 2 are hidden.
			uint nFirstItem = m_nPage * _ItemCountPerPage;

			for (int i = 0; i < _ItemCountPerPage; ++i)
			{
				// A slot past the end of the list or holding a null reward is hidden.
				if (nFirstItem >= m_rRewardList.Count || m_rRewardList[(int)nFirstItem] == null)
				{
					m_RewardItem[i].SetVisible(false);
				}
				else
				{
					m_RewardItem[i].SetVisible(true);
					IXUIListItem rewardItem = m_RewardItem[i];
					if (rewardItem != null && rewardItem.Lists.Count > 0)
					{
						RewardInfo reward = m_rRewardList[(int)nFirstItem];
						// Data carries the reward to the claim handler, which reads it back
						// through the button's parent.
						rewardItem.Data = reward;

						rewardItem.SetText(StringTable.FriendRewardTitleLabel(), reward.GetName());
						int progress = AwardManager.GetRewardValueByType((AwardManager.RewardCategory)reward.GetValueType(), reward.GetParam());
						int progressMax = reward.GetValue();
						// Progress is capped for display: a progress of 12 against 10 is shown as
						// 10 of 10.
						if (progress >= progressMax)
						{
							progress = progressMax;
						}
						string progressTxt = string.Format(TextLocalizer.Instance().GetContent(StringTable.FriendRewardProgressKey()), progress, progressMax);
						rewardItem.SetText(StringTable.FriendRewardScheduleLabel(), progressTxt);

						// Group 0 shows while the reward is unfinished, button 0 while it can be
						// claimed, and group 1 once it is acquired. Each is guarded by a count
						// check because a slot may lack those children.
						AwardManager.RewardState rewardState = AwardManager.GetRewardState(reward);
						if (rewardState == AwardManager.RewardState.UnCompleted)
						{
							if (rewardItem.Groups.Count > 0)
							{
								rewardItem.Groups[0].SetVisible(true);
							}
							if (rewardItem.Buttons.Count > 0)
							{
								rewardItem.Buttons[0].SetVisible(false);
							}
							if (rewardItem.Groups.Count > 1)
							{
								rewardItem.Groups[1].SetVisible(false);
							}
						}
						else if (rewardState == AwardManager.RewardState.Take_Reward)
						{
							if (rewardItem.Groups.Count > 0)
							{
								rewardItem.Groups[0].SetVisible(false);
							}
							if (rewardItem.Buttons.Count > 0)
							{
								rewardItem.Buttons[0].SetVisible(true);
								rewardItem.Buttons[0].SetEnable(true);
								rewardItem.Buttons[0].RegisterClickEventHandler(OnPickRewardClickHandler);
							}
							if (rewardItem.Groups.Count > 1)
							{
								rewardItem.Groups[1].SetVisible(false);
							}
						}
						else if (rewardState == AwardManager.RewardState.Acquired)
						{
							if (rewardItem.Groups.Count > 0)
							{
								rewardItem.Groups[0].SetVisible(false);
							}
							if (rewardItem.Buttons.Count > 0)
							{
								rewardItem.Buttons[0].SetVisible(false);
							}
							if (rewardItem.Groups.Count > 1)
							{
								rewardItem.Groups[1].SetVisible(true);
							}
						}

						ItemData item4Show = global::Catalog.ItemManager.Instance().Get4ShowItemOfReward(reward.GetItem());
						if (item4Show != null && rewardItem.Lists.Count > 0)
						{
							rewardItem.Lists[0].RegisterListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips);
							IXUIListItem itemListItem = m_ItemItem[i];
							if (itemListItem != null)
							{
								itemListItem.Data = item4Show;
								itemListItem.DataType = 1;
								itemListItem.SetText(StringTable.ItemNameLabel(), item4Show.GetConf().GetName());
								itemListItem.SetText(StringTable.ItemCountLabel(), reward.GetRewardNum().ToString());
								itemListItem.SetIconTexture(item4Show.GetConf().GetIcon());
							}
						}
					}
				}

				// Advanced for hidden slots too, so slot i always maps to index page × 3 + i.
				nFirstItem++;
			}

			// The page is shown one-based: m_nPage 0 of 3 pages is passed as 1 and 3.
			string pageTxt = string.Format(StringTable.PageFormat(), (m_nPage + 1), m_nPageCount);
			this.behaviour.m_Label_Page.SetText(pageTxt);
		}

		private bool OnPickRewardClickHandler(IXUIButton btn)
		{
			// The parent must be the slot list item whose Data FillContent set; anything else
			// returns false without sending a request.
			IXUIListItem parentItem = btn.parent as IXUIListItem;

			if (parentItem == null)
			{
				return false;
			}

			RewardInfo rewardInfo = parentItem.Data as RewardInfo;
			if (rewardInfo == null)
			{
				return false;
			}
			// Sends the claim by reward ID. The dialog does not refill here, so the slot only
			// changes on a later FillContent.
			I.FriendRewardRequest req = new I.FriendRewardRequest();
			req.nRewardID = (uint)rewardInfo.GetID();
			NetworkManager.Instance().GetConnection().SendCommand(req);
			return true;
		}
	}
}
