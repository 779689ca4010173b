/*
 * Binds the ectype entry panel: difficulty checkboxes, stars, tasks, award list, labels and the
 * enter and sweep buttons. In development mode each part the UI file lacks becomes a fresh
 * placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgEctypeEntryBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Into;
	public IXUIButton m_Button_OneSweep;
	public IXUIButton m_Button_Return;
	public IXUIButton m_Button_TenSweep;
	public IXUICheckBox m_Checkbox_Common;
	public IXUICheckBox m_Checkbox_Elite;
	public IXUICheckBox m_Checkbox_Master;
	public IXUICheckBox m_Checkbox_Nightmare;
	public IXUIGroup m_Group_Star_2;
	public IXUIGroup m_Group_Star_3;
	public IXUILabel m_Label_ActivityTip;
	public IXUILabel m_Label_Consume;
	public IXUILabel m_Label_Content;
	public IXUILabel m_Label_FirstAward;
	public IXUILabel m_Label_FirstAward1;
	public IXUILabel m_Label_MainTitle;
	public IXUILabel m_Label_NeedItem;
	public IXUILabel m_Label_Pass3;
	public IXUILabel m_Label_Recommend;
	public IXUILabel m_Label_SSSAward;
	public IXUILabel m_Label_SweepNum;
	public IXUILabel m_Label_TeamTip;
	public IXUILabel m_Label_Time;
	public IXUIList m_List_AwardItem;
	public IXUISprite m_Sprite_1;
	public IXUISprite m_Sprite_2;
	public IXUISprite m_Sprite_3;
	public IXUISprite m_Sprite_Base;
	public IXUISprite m_Sprite_Lock_1;
	public IXUISprite m_Sprite_Lock_2;
	public IXUISprite m_Sprite_Lock_3;
	public IXUISprite m_Sprite_No1;
	public IXUISprite m_Sprite_No2;
	public IXUISprite m_Sprite_No3;
	public IXUISprite m_Sprite_Star_1;
	public IXUISprite m_Sprite_Star_2;
	public IXUISprite m_Sprite_Star_3;
	public IXUISprite m_Sprite_Task01;
	public IXUISprite m_Sprite_Task02;
	public IXUISprite m_Sprite_Task03;
	public IXUISprite m_Sprite_Yes1;
	public IXUISprite m_Sprite_Yes2;
	public IXUISprite m_Sprite_Yes3;

	public override void Init()
	{
		base.Init();

		m_Button_Into = FindUIObject("Button_Into") as IXUIButton;
		if (m_Button_Into == null) { Debug.Log("Button_Into is null!"); }

		m_Button_OneSweep = FindUIObject("Button_OneSweep") as IXUIButton;
		if (m_Button_OneSweep == null) { Debug.Log("Button_OneSweep is null!"); }

		m_Button_Return = FindUIObject("Button_Return") as IXUIButton;
		if (m_Button_Return == null) { Debug.Log("Button_Return is null!"); }

		m_Button_TenSweep = FindUIObject("Button_TenSweep") as IXUIButton;
		if (m_Button_TenSweep == null) { Debug.Log("Button_TenSweep is null!"); }

		m_Checkbox_Common = FindUIObject("Checkbox_Common") as IXUICheckBox;
		if (m_Checkbox_Common == null) { Debug.Log("Checkbox_Common is null!"); }

		m_Checkbox_Elite = FindUIObject("Checkbox_Elite") as IXUICheckBox;
		if (m_Checkbox_Elite == null) { Debug.Log("Checkbox_Elite is null!"); }

		m_Checkbox_Master = FindUIObject("Checkbox_Master") as IXUICheckBox;
		if (m_Checkbox_Master == null) { Debug.Log("Checkbox_Master is null!"); }

		m_Checkbox_Nightmare = FindUIObject("Checkbox_Nightmare") as IXUICheckBox;
		if (m_Checkbox_Nightmare == null) { Debug.Log("Checkbox_Nightmare is null!"); }

		m_Group_Star_2 = FindUIObject("Group_Star_2") as IXUIGroup;
		if (m_Group_Star_2 == null) { Debug.Log("Group_Star_2 is null!"); }

		m_Group_Star_3 = FindUIObject("Group_Star_3") as IXUIGroup;
		if (m_Group_Star_3 == null) { Debug.Log("Group_Star_3 is null!"); }

		m_Label_ActivityTip = FindUIObject("Label_ActivityTip") as IXUILabel;
		if (m_Label_ActivityTip == null) { Debug.Log("Label_ActivityTip is null!"); }

		m_Label_Consume = FindUIObject("Label_Consume") as IXUILabel;
		if (m_Label_Consume == null) { Debug.Log("Label_Consume is null!"); }

		m_Label_Content = FindUIObject("Label_Content") as IXUILabel;
		if (m_Label_Content == null) { Debug.Log("Label_Content is null!"); }

		m_Label_FirstAward = FindUIObject("Label_FirstAward") as IXUILabel;
		if (m_Label_FirstAward == null) { Debug.Log("Label_FirstAward is null!"); }

		m_Label_FirstAward1 = FindUIObject("Label_FirstAward1") as IXUILabel;
		if (m_Label_FirstAward1 == null) { Debug.Log("Label_FirstAward1 is null!"); }

		m_Label_MainTitle = FindUIObject("Label_MainTitle") as IXUILabel;
		if (m_Label_MainTitle == null) { Debug.Log("Label_MainTitle is null!"); }

		m_Label_NeedItem = FindUIObject("Label_NeedItem") as IXUILabel;
		if (m_Label_NeedItem == null) { Debug.Log("Label_NeedItem is null!"); }

		m_Label_Pass3 = FindUIObject("Label_Pass3") as IXUILabel;
		if (m_Label_Pass3 == null) { Debug.Log("Label_Pass3 is null!"); }

		m_Label_Recommend = FindUIObject("Label_Recommend") as IXUILabel;
		if (m_Label_Recommend == null) { Debug.Log("Label_Recommend is null!"); }

		m_Label_SSSAward = FindUIObject("Label_SSSAward") as IXUILabel;
		if (m_Label_SSSAward == null) { Debug.Log("Label_SSSAward is null!"); }

		m_Label_SweepNum = FindUIObject("Label_SweepNum") as IXUILabel;
		if (m_Label_SweepNum == null) { Debug.Log("Label_SweepNum is null!"); }

		m_Label_TeamTip = FindUIObject("Label_TeamTip") as IXUILabel;
		if (m_Label_TeamTip == null) { Debug.Log("Label_TeamTip is null!"); }

		m_Label_Time = FindUIObject("Label_Time") as IXUILabel;
		if (m_Label_Time == null) { Debug.Log("Label_Time is null!"); }

		m_List_AwardItem = FindUIObject("List_AwardItem") as IXUIList;
		if (m_List_AwardItem == null) { Debug.Log("List_AwardItem is null!"); }

		m_Sprite_1 = FindUIObject("Sprite_1") as IXUISprite;
		if (m_Sprite_1 == null) { Debug.Log("Sprite_1 is null!"); }

		m_Sprite_2 = FindUIObject("Sprite_2") as IXUISprite;
		if (m_Sprite_2 == null) { Debug.Log("Sprite_2 is null!"); }

		m_Sprite_3 = FindUIObject("Sprite_3") as IXUISprite;
		if (m_Sprite_3 == null) { Debug.Log("Sprite_3 is null!"); }

		m_Sprite_Base = FindUIObject("Sprite_Base") as IXUISprite;
		if (m_Sprite_Base == null) { Debug.Log("Sprite_Base is null!"); }

		m_Sprite_Lock_1 = FindUIObject("Sprite_Lock_1") as IXUISprite;
		if (m_Sprite_Lock_1 == null) { Debug.Log("Sprite_Lock_1 is null!"); }

		m_Sprite_Lock_2 = FindUIObject("Sprite_Lock_2") as IXUISprite;
		if (m_Sprite_Lock_2 == null) { Debug.Log("Sprite_Lock_2 is null!"); }

		m_Sprite_Lock_3 = FindUIObject("Sprite_Lock_3") as IXUISprite;
		if (m_Sprite_Lock_3 == null) { Debug.Log("Sprite_Lock_3 is null!"); }

		m_Sprite_No1 = FindUIObject("Sprite_No1") as IXUISprite;
		if (m_Sprite_No1 == null) { Debug.Log("Sprite_No1 is null!"); }

		m_Sprite_No2 = FindUIObject("Sprite_No2") as IXUISprite;
		if (m_Sprite_No2 == null) { Debug.Log("Sprite_No2 is null!"); }

		m_Sprite_No3 = FindUIObject("Sprite_No3") as IXUISprite;
		if (m_Sprite_No3 == null) { Debug.Log("Sprite_No3 is null!"); }

		m_Sprite_Star_1 = FindUIObject("Sprite_Star_1") as IXUISprite;
		if (m_Sprite_Star_1 == null) { Debug.Log("Sprite_Star_1 is null!"); }

		m_Sprite_Star_2 = FindUIObject("Sprite_Star_2") as IXUISprite;
		if (m_Sprite_Star_2 == null) { Debug.Log("Sprite_Star_2 is null!"); }

		m_Sprite_Star_3 = FindUIObject("Sprite_Star_3") as IXUISprite;
		if (m_Sprite_Star_3 == null) { Debug.Log("Sprite_Star_3 is null!"); }

		m_Sprite_Task01 = FindUIObject("Sprite_Task01") as IXUISprite;
		if (m_Sprite_Task01 == null) { Debug.Log("Sprite_Task01 is null!"); }

		m_Sprite_Task02 = FindUIObject("Sprite_Task02") as IXUISprite;
		if (m_Sprite_Task02 == null) { Debug.Log("Sprite_Task02 is null!"); }

		m_Sprite_Task03 = FindUIObject("Sprite_Task03") as IXUISprite;
		if (m_Sprite_Task03 == null) { Debug.Log("Sprite_Task03 is null!"); }

		m_Sprite_Yes1 = FindUIObject("Sprite_Yes1") as IXUISprite;
		if (m_Sprite_Yes1 == null) { Debug.Log("Sprite_Yes1 is null!"); }

		m_Sprite_Yes2 = FindUIObject("Sprite_Yes2") as IXUISprite;
		if (m_Sprite_Yes2 == null) { Debug.Log("Sprite_Yes2 is null!"); }

		m_Sprite_Yes3 = FindUIObject("Sprite_Yes3") as IXUISprite;
		if (m_Sprite_Yes3 == null) { Debug.Log("Sprite_Yes3 is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Into == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Button_Into------ is null. ");
			m_Button_Into = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_OneSweep == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Button_OneSweep------ is null. ");
			m_Button_OneSweep = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Return == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Button_Return------ is null. ");
			m_Button_Return = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_TenSweep == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Button_TenSweep------ is null. ");
			m_Button_TenSweep = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Checkbox_Common == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Checkbox_Common------ is null. ");
			m_Checkbox_Common = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Elite == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Checkbox_Elite------ is null. ");
			m_Checkbox_Elite = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Master == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Checkbox_Master------ is null. ");
			m_Checkbox_Master = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Nightmare == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Checkbox_Nightmare------ is null. ");
			m_Checkbox_Nightmare = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Group_Star_2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Group_Star_2------ is null. ");
			m_Group_Star_2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Star_3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Group_Star_3------ is null. ");
			m_Group_Star_3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Label_ActivityTip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_ActivityTip------ is null. ");
			m_Label_ActivityTip = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Consume == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_Consume------ is null. ");
			m_Label_Consume = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Content == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_Content------ is null. ");
			m_Label_Content = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_FirstAward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_FirstAward------ is null. ");
			m_Label_FirstAward = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_FirstAward1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_FirstAward1------ is null. ");
			m_Label_FirstAward1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_MainTitle == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_MainTitle------ is null. ");
			m_Label_MainTitle = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_NeedItem == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_NeedItem------ is null. ");
			m_Label_NeedItem = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Pass3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_Pass3------ is null. ");
			m_Label_Pass3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Recommend == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_Recommend------ is null. ");
			m_Label_Recommend = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_SSSAward == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_SSSAward------ is null. ");
			m_Label_SSSAward = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_SweepNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_SweepNum------ is null. ");
			m_Label_SweepNum = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_TeamTip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_TeamTip------ is null. ");
			m_Label_TeamTip = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Time == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Label_Time------ is null. ");
			m_Label_Time = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_List_AwardItem == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : List_AwardItem------ is null. ");
			m_List_AwardItem = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Sprite_1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_1------ is null. ");
			m_Sprite_1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_2------ is null. ");
			m_Sprite_2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_3------ is null. ");
			m_Sprite_3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Base == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Base------ is null. ");
			m_Sprite_Base = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Lock_1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Lock_1------ is null. ");
			m_Sprite_Lock_1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Lock_2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Lock_2------ is null. ");
			m_Sprite_Lock_2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Lock_3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Lock_3------ is null. ");
			m_Sprite_Lock_3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_No1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_No1------ is null. ");
			m_Sprite_No1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_No2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_No2------ is null. ");
			m_Sprite_No2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_No3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_No3------ is null. ");
			m_Sprite_No3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Star_1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Star_1------ is null. ");
			m_Sprite_Star_1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Star_2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Star_2------ is null. ");
			m_Sprite_Star_2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Star_3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Star_3------ is null. ");
			m_Sprite_Star_3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Task01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Task01------ is null. ");
			m_Sprite_Task01 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Task02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Task02------ is null. ");
			m_Sprite_Task02 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Task03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Task03------ is null. ");
			m_Sprite_Task03 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Yes1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Yes1------ is null. ");
			m_Sprite_Yes1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Yes2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Yes2------ is null. ");
			m_Sprite_Yes2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Sprite_Yes3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeEntry : Sprite_Yes3------ is null. ");
			m_Sprite_Yes3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
	}
}
