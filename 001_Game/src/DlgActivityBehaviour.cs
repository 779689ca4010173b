/*
 * Binds the activity hub's tabs (activeness, dungeons, events, bosses) with their new-mark counts, the
 * lists, award rows, stars, boss pages and the action buttons. In development mode each part the UI
 * file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgActivityBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUIButton m_Button_Soon;
	public IXUICheckBox m_Checkbox_1Activeness;
	public IXUICheckBox m_Checkbox_2Ectype;
	public IXUICheckBox m_Checkbox_3Activity;
	public IXUICheckBox m_Checkbox_4BOSS;
	public IXUIGroup m_Group_Activeness;
	public IXUIGroup m_Group_Activity;
	public IXUIGroup m_Group_BOSS;
	public IXUIGroup m_Group_Num_2Ectype;
	public IXUIGroup m_Group_Num_3Activity;
	public IXUIButton m_ImageButton_Auto;
	public IXUIButton m_ImageButton_Auto3;
	public IXUIButton m_ImageButton_BOSSTake;
	public IXUIButton m_ImageButton_BOSSTeam;
	public IXUIButton m_ImageButton_Friend;
	public IXUIButton m_ImageButton_Friend3;
	public IXUIButton m_ImageButton_Take;
	public IXUIButton m_ImageButton_Take3;
	public IXUIButton m_ImageButton_Team;
	public IXUIButton m_ImageButton_Team3;
	public IXUILabel m_Label;
	public IXUILabel m_Label_Activeness;
	public IXUILabel m_Label_Num_2Ectype;
	public IXUILabel m_Label_Num_3Activity;
	public IXUILabel m_Label_Page;
	public IXUILabel m_Label_Time;
	public IXUIList m_List_Activity;
	public IXUIList m_List_Activity3;
	public IXUIList m_List_Award1;
	public IXUIList m_List_Award2;
	public IXUIList m_List_Award31;
	public IXUIList m_List_Award32;
	public IXUIList m_List_AwardBOSS1;
	public IXUIList m_List_BOSS;
	public IXUIList m_List_Button_Award;
	public IXUIList m_List_EXP_Star;
	public IXUIList m_List_Gold_Star;
	public IXUIProgress m_ProgressBar_Activeness;
	public IXUITextList m_TextList_Info;
	public IXUITextList m_TextList_Info3;

	public override void Init()
	{
		base.Init();
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
		m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
		m_Button_Soon = FindUIObject("Button_Soon") as IXUIButton;
		m_Checkbox_1Activeness = FindUIObject("Checkbox_1Activeness") as IXUICheckBox;
		m_Checkbox_2Ectype = FindUIObject("Checkbox_2Ectype") as IXUICheckBox;
		m_Checkbox_3Activity = FindUIObject("Checkbox_3Activity") as IXUICheckBox;
		m_Checkbox_4BOSS = FindUIObject("Checkbox_4BOSS") as IXUICheckBox;
		m_Group_Activeness = FindUIObject("Group_Activeness") as IXUIGroup;
		m_Group_Activity = FindUIObject("Group_Activity") as IXUIGroup;
		m_Group_BOSS = FindUIObject("Group_BOSS") as IXUIGroup;
		m_Group_Num_2Ectype = FindUIObject("Group_Num_2Ectype") as IXUIGroup;
		m_Group_Num_3Activity = FindUIObject("Group_Num_3Activity") as IXUIGroup;
		m_ImageButton_Auto = FindUIObject("ImageButton_Auto") as IXUIButton;
		m_ImageButton_Auto3 = FindUIObject("ImageButton_Auto3") as IXUIButton;
		m_ImageButton_BOSSTake = FindUIObject("ImageButton_BOSSTake") as IXUIButton;
		m_ImageButton_BOSSTeam = FindUIObject("ImageButton_BOSSTeam") as IXUIButton;
		m_ImageButton_Friend = FindUIObject("ImageButton_Friend") as IXUIButton;
		m_ImageButton_Friend3 = FindUIObject("ImageButton_Friend3") as IXUIButton;
		m_ImageButton_Take = FindUIObject("ImageButton_Take") as IXUIButton;
		m_ImageButton_Take3 = FindUIObject("ImageButton_Take3") as IXUIButton;
		m_ImageButton_Team = FindUIObject("ImageButton_Team") as IXUIButton;
		m_ImageButton_Team3 = FindUIObject("ImageButton_Team3") as IXUIButton;
		m_Label = FindUIObject("Label") as IXUILabel;
		m_Label_Activeness = FindUIObject("Label_Activeness") as IXUILabel;
		m_Label_Num_2Ectype = FindUIObject("Label_Num_2Ectype") as IXUILabel;
		m_Label_Num_3Activity = FindUIObject("Label_Num_3Activity") as IXUILabel;
		m_Label_Page = FindUIObject("Label_Page") as IXUILabel;
		m_Label_Time = FindUIObject("Label_Time") as IXUILabel;
		m_List_Activity = FindUIObject("List_Activity") as IXUIList;
		m_List_Activity3 = FindUIObject("List_Activity3") as IXUIList;
		m_List_Award1 = FindUIObject("List_Award1") as IXUIList;
		m_List_Award2 = FindUIObject("List_Award2") as IXUIList;
		m_List_Award31 = FindUIObject("List_Award31") as IXUIList;
		m_List_Award32 = FindUIObject("List_Award32") as IXUIList;
		m_List_AwardBOSS1 = FindUIObject("List_AwardBOSS1") as IXUIList;
		m_List_BOSS = FindUIObject("List_BOSS") as IXUIList;
		m_List_Button_Award = FindUIObject("List_Button_Award") as IXUIList;
		m_List_EXP_Star = FindUIObject("List_EXP_Star") as IXUIList;
		m_List_Gold_Star = FindUIObject("List_Gold_Star") as IXUIList;
		m_ProgressBar_Activeness = FindUIObject("ProgressBar_Activeness") as IXUIProgress;
		m_TextList_Info = FindUIObject("TextList_Info") as IXUITextList;
		m_TextList_Info3 = FindUIObject("TextList_Info3") as IXUITextList;
		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		UIFactory f = ServiceLocator<UIFactory>.Get();
		if (m_Button_Close == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Button_Close------ is null. "); m_Button_Close = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_Button_Left == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Button_Left------ is null. "); m_Button_Left = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_Button_Right == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Button_Right------ is null. "); m_Button_Right = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_Button_Soon == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Button_Soon------ is null. "); m_Button_Soon = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_Checkbox_1Activeness == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Checkbox_1Activeness------ is null. "); m_Checkbox_1Activeness = f.CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox; }
		if (m_Checkbox_2Ectype == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Checkbox_2Ectype------ is null. "); m_Checkbox_2Ectype = f.CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox; }
		if (m_Checkbox_3Activity == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Checkbox_3Activity------ is null. "); m_Checkbox_3Activity = f.CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox; }
		if (m_Checkbox_4BOSS == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Checkbox_4BOSS------ is null. "); m_Checkbox_4BOSS = f.CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox; }
		if (m_Group_Activeness == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Group_Activeness------ is null. "); m_Group_Activeness = f.CreateUXUIByClsObj("XUIGroup") as IXUIGroup; }
		if (m_Group_Activity == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Group_Activity------ is null. "); m_Group_Activity = f.CreateUXUIByClsObj("XUIGroup") as IXUIGroup; }
		if (m_Group_BOSS == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Group_BOSS------ is null. "); m_Group_BOSS = f.CreateUXUIByClsObj("XUIGroup") as IXUIGroup; }
		if (m_Group_Num_2Ectype == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Group_Num_2Ectype------ is null. "); m_Group_Num_2Ectype = f.CreateUXUIByClsObj("XUIGroup") as IXUIGroup; }
		if (m_Group_Num_3Activity == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Group_Num_3Activity------ is null. "); m_Group_Num_3Activity = f.CreateUXUIByClsObj("XUIGroup") as IXUIGroup; }
		if (m_ImageButton_Auto == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : ImageButton_Auto------ is null. "); m_ImageButton_Auto = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_ImageButton_Auto3 == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : ImageButton_Auto3------ is null. "); m_ImageButton_Auto3 = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_ImageButton_BOSSTake == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : ImageButton_BOSSTake------ is null. "); m_ImageButton_BOSSTake = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_ImageButton_BOSSTeam == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : ImageButton_BOSSTeam------ is null. "); m_ImageButton_BOSSTeam = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_ImageButton_Friend == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : ImageButton_Friend------ is null. "); m_ImageButton_Friend = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_ImageButton_Friend3 == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : ImageButton_Friend3------ is null. "); m_ImageButton_Friend3 = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_ImageButton_Take == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : ImageButton_Take------ is null. "); m_ImageButton_Take = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_ImageButton_Take3 == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : ImageButton_Take3------ is null. "); m_ImageButton_Take3 = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_ImageButton_Team == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : ImageButton_Team------ is null. "); m_ImageButton_Team = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_ImageButton_Team3 == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : ImageButton_Team3------ is null. "); m_ImageButton_Team3 = f.CreateUXUIByClsObj("XUIButton") as IXUIButton; }
		if (m_Label == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Label------ is null. "); m_Label = f.CreateUXUIByClsObj("XUILabel") as IXUILabel; }
		if (m_Label_Activeness == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Label_Activeness------ is null. "); m_Label_Activeness = f.CreateUXUIByClsObj("XUILabel") as IXUILabel; }
		if (m_Label_Num_2Ectype == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Label_Num_2Ectype------ is null. "); m_Label_Num_2Ectype = f.CreateUXUIByClsObj("XUILabel") as IXUILabel; }
		if (m_Label_Num_3Activity == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Label_Num_3Activity------ is null. "); m_Label_Num_3Activity = f.CreateUXUIByClsObj("XUILabel") as IXUILabel; }
		if (m_Label_Page == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Label_Page------ is null. "); m_Label_Page = f.CreateUXUIByClsObj("XUILabel") as IXUILabel; }
		if (m_Label_Time == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : Label_Time------ is null. "); m_Label_Time = f.CreateUXUIByClsObj("XUILabel") as IXUILabel; }
		if (m_List_Activity == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : List_Activity------ is null. "); m_List_Activity = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_List_Activity3 == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : List_Activity3------ is null. "); m_List_Activity3 = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_List_Award1 == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : List_Award1------ is null. "); m_List_Award1 = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_List_Award2 == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : List_Award2------ is null. "); m_List_Award2 = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_List_Award31 == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : List_Award31------ is null. "); m_List_Award31 = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_List_Award32 == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : List_Award32------ is null. "); m_List_Award32 = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_List_AwardBOSS1 == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : List_AwardBOSS1------ is null. "); m_List_AwardBOSS1 = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_List_BOSS == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : List_BOSS------ is null. "); m_List_BOSS = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_List_Button_Award == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : List_Button_Award------ is null. "); m_List_Button_Award = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_List_EXP_Star == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : List_EXP_Star------ is null. "); m_List_EXP_Star = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_List_Gold_Star == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : List_Gold_Star------ is null. "); m_List_Gold_Star = f.CreateUXUIByClsObj("XUIList") as IXUIList; }
		if (m_ProgressBar_Activeness == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : ProgressBar_Activeness------ is null. "); m_ProgressBar_Activeness = f.CreateUXUIByClsObj("XUIProgress") as IXUIProgress; }
		if (m_TextList_Info == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : TextList_Info------ is null. "); m_TextList_Info = f.CreateUXUIByClsObj("XUITextList") as IXUITextList; }
		if (m_TextList_Info3 == null) { Debug.LogWarning("UI Resources and Code don't match! ------DlgActivity : TextList_Info3------ is null. "); m_TextList_Info3 = f.CreateUXUIByClsObj("XUITextList") as IXUITextList; }
	}
}
