/*
 * Builds the VIP activity list from ActivityManager's table once VipService allows VIP tasks. It
 * adds one row per activity whose level range contains the player's level, showing icon, name, a
 * level text picked by job, remaining task count and an award button. Each row keeps its
 * ActivityInfo in Data. RefreshLabels uses that to update only the counts, and the award handler
 * uses it to claim the reward by activity type.
 */
using System.Collections.Generic;

using a;

using B;

using Flags;

using Game.UI.UICommon;

using Gameplay;

using Localization;

namespace Game.UI
{
	public class DlgVipActivity : DlgBase<DlgVipActivity, DlgVipActivityBehaviour>
	{
		public override string fileName
		{
			get 
			{
				return StringTable.VipActivityFileName();
			}
		}
		
		protected override void RefreshList()
		{
			if (! VipService.singleton.CanUseVipTask())
			{
				return;
			}
			List<ActivityInfo> activityTable = App.Tiles.ActivityManager.singleton.GetActivityTable();
			if (activityTable == null)
			{
				return ;
			}
			// The list is cleared only after both early checks pass, so a refused check or a
			// missing table leaves the old rows in place.
			this.uiBehaviour.m_List_Activity.Clear();
			
			for (int i=0; i<activityTable.Count; i++)
			{
				ActivityInfo umi = activityTable[i];
				// A null entry ends the loop, so later entries are not listed; the load-finished
				// event below still fires.
				if (umi == null)
					break;
				
				if (GameContext.singleton.GetLevel() < umi.GetActivityBeginLvLimit())
					continue;
				
				// The begin limit is inclusive, the end limit is exclusive, and an end limit of 0
				// means no upper bound: with 20 and 40, levels 20 to 39 are listed, while 19 and
				// 40 are not.
				if (umi.GetActivityEndLvLimit()!=0 && GameContext.singleton.GetLevel() >= umi.GetActivityEndLvLimit())
					continue;
				
				IXUIListItem um = uiBehaviour.m_List_Activity.AddListItem();
				if (um == null)
					break;
				
				um.SetIconTexture(umi.GetActivityIconName());
				um.SetText(StringTable.ActivityNameLabel(), umi.GetActivityName());
				// The level text list is indexed by job minus one, so job 1 reads the first entry.
				um.SetText(StringTable.ActivityLevelLabel(), umi.GetActivityLvLimitTextShowList()[GameContext.singleton.GetJob() - 1].ToString());
				
				VipRecord ug = VipService.singleton.GetActivityCountData(umi.GetActivityType());
				if (ug != null)
				{
					um.SetText(StringTable.ActivityCountLabel(), ug.RemainVipTaskTimes.ToString());
				}
				um.Data = umi;
				
				//    检测领取按钮
				IXUIButton uk = um.GetUIObject(StringTable.ActivityAwardButton()) as IXUIButton;
				if (uk != null)
				{
					// Every row's button gets the same handler, which finds its activity through
					// the button's parent row.
					uk.RegisterClickEventHandler(_activityAward);
					IXUILabel ui = uk.GetUIObject(StringTable.ActivityAwardButtonLabel()) as IXUILabel;
					if (ui != null)
					{
						ui.SetText(umi.GetActivityTimeDes().ToString());
                    }
                }
            }
            this.__eventLoadDataFinish();
        }
        protected override void RefreshLabels()
        {
            // Stops at the first missing row or the first row without an ActivityInfo, leaving the
            // counts of later rows unchanged.
            for (int i = 0; i < this.uiBehaviour.m_List_Activity.Count; i++)
            {
                IXUIListItem um = this.uiBehaviour.m_List_Activity.GetItemByIndex(i);
                if (um == null)
                {
                    return;
                }
                ActivityInfo activity = um.Data as ActivityInfo;
                if (activity == null)
                {
                    return;
                }
                VipRecord activityData = VipService.singleton.GetActivityCountData(activity.GetActivityType());
                if (activityData != null)
                {
                    um.SetText(StringTable.ActivityCountLabel(), activityData.RemainVipTaskTimes.ToString());
                }
            }
        }
        public override void RegisterEvent()
        {
		}
		
		private bool _activityAward(IXUIButton btn)
		{
			// Every path returns true; only a button inside a row that holds an ActivityInfo
			// triggers the reward request.
			if (btn == null)
				return true;
			IXUIListItem ume = btn.parent as IXUIListItem;
			if (ume == null)
				return true;
			ActivityInfo umi = ume.Data as ActivityInfo;
			if (umi == null)
				return true;
			VipService.singleton.VipTaskReward(umi.GetActivityType());
			return true;
		}
	}
}
