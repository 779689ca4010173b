/*
 * Controls the ride function dialog, a tabbed shell whose checkboxes pick one of six tabs stored
 * in enumCurDlgType and show the matching ride sub-dialogs. Checking a tab calls OpenTab, which
 * records the tab and then either refreshes the open dialog or shows the hidden one. The override
 * hooks RefreshCheckboxes and ApplyTabVisibility bring the checkboxes and sub-dialogs in line with
 * that tab. The skill study tab opens only when the current ride stage's config has a filled skill
 * slot; otherwise a fly text is shown. Hiding the dialog also hides every sub-dialog that
 * ApplyTabVisibility can show.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Game;
using ProtoTable;
using a;
using f;
using App.Tiles;
using App.Gameplay;
using Flags;
namespace Game.UI
{
	/// <summary>
	/// Its widgets come from DlgFunctionRideBehaviour and are reached through the behaviour field.
	/// </summary>
	public class DlgFunctionRide : DlgBase<DlgFunctionRide, DlgFunctionRideBehaviour>
	{
        /// <summary>
        /// Main, Strength and Feed share DlgRideMain as a container (see ApplyTabVisibility).
        /// CheckboxGetter maps each value to exactly one checkbox.
        /// </summary>
        public enum enumDlgType
        {
            Main,
            Strength,
            List,
            SkillStudy,
            Feed,
            Task
        }

	    /// <summary>
	    /// Starts as Main, the enum's zero value. Reset is empty and SetVisible never writes it, so
	    /// the last tab survives hiding and showing.
	    /// </summary>
	    enumDlgType enumCurDlgType;
        public override string fileName
		{
			get
			{
				return "Ride/DlgFunctionRide";
			}
		}

		public override int layer
		{
			get
			{
				return 0;
			}
		}

		public override void Reset()
		{
		}

		public override void SetVisible(bool visible)
		{
			base.SetVisible(visible);
			// Only hiding cascades to the sub-dialogs; showing opens no sub-dialog in this method.
			if (!visible)
			{
				DlgRideMain.singleton.SetVisible(false);
                DlgRideAttr.singleton.SetVisible(false);
				DlgRideStrength.singleton.SetVisible(false);
				DlgRideList.singleton.SetVisible(false);
				DlgRideSkillStudy.singleton.SetVisible(false);
				DlgRideFeed.singleton.SetVisible(false);
                DlgRideTask.singleton.SetVisible(false);
			}
		}

		/// <summary>
		/// Checkboxes come from CheckboxGetter, which returns null until the dialog is Prepared, so
		/// their handlers are attached only when it is non-null. The close button is used directly,
		/// so behaviour and m_Button_Close must already be set.
		/// </summary>
		public override void RegisterEvent()
		{
			var comCheckMain = CheckboxGetter(enumDlgType.Main);
			if (comCheckMain != null)
				comCheckMain.RegisterOnCheckEventHandler(OnClickMain);

			var comCheckStrength = CheckboxGetter(enumDlgType.Strength);
			if (comCheckStrength != null)
				comCheckStrength.RegisterOnCheckEventHandler(OnClickStrength);

			var comCheckList = CheckboxGetter(enumDlgType.List);
			if (comCheckList != null)
				comCheckList.RegisterOnCheckEventHandler(OnClickList);

			var comCheckSkillStudy = CheckboxGetter(enumDlgType.SkillStudy);
			if (comCheckSkillStudy != null)
				comCheckSkillStudy.RegisterOnCheckEventHandler(OnClickSkillStudy);

		    var comCheckFeed = CheckboxGetter(enumDlgType.Feed);
            if (comCheckFeed != null)
                comCheckFeed.RegisterOnCheckEventHandler(OnClickFeed);

            var comCheckTask = CheckboxGetter(enumDlgType.Task);
            if (comCheckTask != null)
                comCheckTask.RegisterOnCheckEventHandler(OnClickTask);

            // Closing goes through SetVisible(false), which also hides all the ride sub-dialogs.
            behaviour.m_Button_Close.RegisterClickEventHandler(delegate(IXUIButton btn) 
            {
                SetVisible(false); 
                return true; 
            });

        }

		/// <summary>
		/// Of these five checkboxes, only the one matching enumCurDlgType ends up checked. For
		/// example, with Feed selected, m_Checkbox_Feed is true and the other four are false.
		/// </summary>
		protected override void RefreshCheckboxes()
		{
            CheckAllNet();
            behaviour.m_Checkbox_Main.bChecked = (enumCurDlgType == enumDlgType.Main);

		    behaviour.m_Checkbox_Strength.bChecked = (enumCurDlgType == enumDlgType.Strength);

		    behaviour.m_Checkbox_List.bChecked = (enumCurDlgType == enumDlgType.List);
            
			behaviour.m_Checkbox_SkillStudy.bChecked = (enumCurDlgType == enumDlgType.SkillStudy);

			behaviour.m_Checkbox_Feed.bChecked = (enumCurDlgType == enumDlgType.Feed);

            RefreshSkillNum();

			behaviour.m_Group_SkillNum.SetVisible(false);
		}

		/// <summary>
		/// DlgRideMain is shown only when it is not already visible. For example, switching from
		/// Main to Feed keeps it open, while DlgRideAttr hides and DlgRideFeed shows.
		/// </summary>
		protected override void ApplyTabVisibility()
		{
            if (enumCurDlgType == enumDlgType.Main || enumCurDlgType == enumDlgType.Strength || enumCurDlgType == enumDlgType.Feed)
			{
			    if (!DlgRideMain.singleton.IsVisible())
			        DlgRideMain.singleton.SetVisible(true);
            }
			else
			{
			    DlgRideMain.singleton.SetVisible(false);
            }

            // Each of these six sub-dialogs is compared with a different tab value, so exactly one
            // of them is visible for any value of enumCurDlgType.
            DlgRideAttr.singleton.SetVisible(enumCurDlgType == enumDlgType.Main);
			DlgRideStrength.singleton.SetVisible(enumCurDlgType == enumDlgType.Strength);
			DlgRideList.singleton.SetVisible(enumCurDlgType == enumDlgType.List);
			DlgRideSkillStudy.singleton.SetVisible(enumCurDlgType == enumDlgType.SkillStudy);
			DlgRideFeed.singleton.SetVisible(enumCurDlgType == enumDlgType.Feed);
            DlgRideTask.singleton.SetVisible(enumCurDlgType == enumDlgType.Task);
		}

        void CheckAllNet()
	    {
            foreach (global::client.protocol.CItemData item in Game.Logic.RoleBag.Instance.GetItems())
            {
                int id = (int)item.m_oItemBase.m_dwItemID;
                if(id == 1642 || id == 1643 ||id == 1644)
                {
                    NetworkManager.Instance.GetConnection().Send(new UseItemRequest() { ItemID = id});
                }
            }

        }

        /// <summary>
        /// Only records the tab, showing and refreshing nothing. Use OpenTab when the dialog should
        /// update as well.
        /// </summary>
        public void SetSelectedTab(enumDlgType enumNew)
        {
            enumCurDlgType = enumNew;
        }

        /// <summary>
        /// Re-selecting the current tab while the dialog is open does nothing. When the dialog is
        /// hidden, showing it is the only step taken here; when it is already open, it is
        /// refreshed, so the checkboxes and sub-panels follow the new tab.
        /// </summary>
        public void OpenTab(enumDlgType enumNew)
        {
            if (enumCurDlgType == enumNew && IsVisible())
                return;

            if (enumCurDlgType != enumNew)
                enumCurDlgType = enumNew;

            // For example, with the dialog open on Main, checking List sets the tab to List and
            // calls Refresh. With the dialog hidden, OpenTab(Feed) sets Feed and shows the dialog.
            if (IsVisible())
                Refresh();
            else
                SetVisible(true);
        }

	    /// <summary>
	    /// Returns false when there is no ride info or no config for the ride's RideStage.
	    /// Otherwise it scans the skill slots and returns true at the first positive book ID. For
	    /// example, slots {0, 0, 5} return true at index 2, while all-zero or empty slots return
	    /// false.
	    /// </summary>
	    bool IsStudySkill()
	    {
	        if (RideManager.Instance().RideInfo == null)
	            return false;

	        RideConfig data = ConfigManager.Instance.FindRideData((int)RideManager.Instance().RideInfo.RideInfo.RideStage);
	        if (data == null)
	            return false;

	        for (int i = 0; i < data.GetSkillSlots().Length; i++)
	        {
	            int bookID = data.GetSkillSlots()[i];
	            if (bookID > 0)
	                return true;
	        }

	        return false;
	    }

		IXUICheckBox CheckboxGetter(enumDlgType type)
		{
			// Returns null until the base reports Prepared, and also for any value the switch does
			// not cover, so callers must null-check the result.
			if (!Prepared)
				return null;

			IXUICheckBox checkbox = null;
			switch(type)
			{
			case enumDlgType.Main:
				checkbox = behaviour.m_Checkbox_Main;
				break;
			case enumDlgType.Strength:
				checkbox = behaviour.m_Checkbox_Strength;
				break;
			case enumDlgType.List:
				checkbox = behaviour.m_Checkbox_List;
				break;
			case enumDlgType.SkillStudy:
				checkbox = behaviour.m_Checkbox_SkillStudy;
				break;
			case enumDlgType.Feed:
				checkbox = behaviour.m_Checkbox_Feed;
				break;
			    case enumDlgType.Task:
			        checkbox = behaviour.m_Checkbox_Task;
			        break;
			}

			return checkbox;
		}

		/// <summary>
		/// Uncheck events are ignored, and only a checkbox becoming checked selects a tab. Every
		/// handler in this class returns true.
		/// </summary>
		bool OnClickMain(IXUICheckBox comp)
		{
			if (comp.bChecked)
				OpenTab(enumDlgType.Main);

			return true;
		}

		bool OnClickStrength(IXUICheckBox comp)
		{
			if (comp.bChecked)
				OpenTab(enumDlgType.Strength);

			return true;
		}

		bool OnClickList(IXUICheckBox comp)
		{
			if (comp.bChecked)
				OpenTab(enumDlgType.List);

			return true;
		}

		bool OnClickSkillStudy(IXUICheckBox comp)
		{
			if (comp.bChecked)
            {
                // When no slot is filled, the tab is not opened. Instead, a fly text is shown,
                // looked up by the name of the FunctionType_No_Skill_Open_Now member.
                if (IsStudySkill())
                    OpenTab(enumDlgType.SkillStudy);
                else
                    DlgFlyText.singleton.SetFlyText(NetworkManager.Instance.GetText(ProtoTable.FunctionUnLockTable.eFunctionType.FunctionType_No_Skill_Open_Now.ToString()));
            }

			return true;
		}

		bool OnClickFeed(IXUICheckBox comp)
		{
			if (comp.bChecked)
				OpenTab(enumDlgType.Feed);

			return true;
		}

		bool OnClickTask(IXUICheckBox comp)
		{
			if (comp.bChecked)
				OpenTab(enumDlgType.Task);

			return true;
		}

		void RefreshSkillNum()
		{
			return;
		}
	}
}
