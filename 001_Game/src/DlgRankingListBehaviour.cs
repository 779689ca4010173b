/*
 * Binds the ranking list panel: the category checkboxes, ranking lists, paging and the action
 * buttons. In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgRankingListBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Chat;
	public IXUIButton m_Button_Friend;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_LeftToEnd;
	public IXUIButton m_Button_Look;
	public IXUIButton m_Button_Right;
	public IXUIButton m_Button_RightToEnd;
	public IXUICheckBox m_Button_Ship;
	public IXUIGroup m_Group_PersonalKill;
	public IXUIGroup m_Group_PersonalLevel;
	public IXUILabel m_Label_Page;
	public IXUILabel m_Label_Ranking;
	public IXUIList m_List_Ciyuan;
	public IXUIList m_List_Personal;
	public IXUIList m_List_Profession;
	public IXUIList m_List_Ship;
	public IXUICheckBox m_AllProfession;
	public IXUICheckBox m_Ciyuan;
	public IXUICheckBox m_HundredTower;
	public IXUICheckBox m_Kill;
	public IXUICheckBox m_Level;
	public IXUICheckBox m_Mage;
	public IXUICheckBox m_Personal;
	public IXUICheckBox m_Priest;
	public IXUICheckBox m_Profession;
	public IXUICheckBox m_Ship;
	public IXUICheckBox m_Worrior;

	public override void Init()
	{
		base.Init();

		m_Button_Chat = FindUIObject("Button_Chat") as IXUIButton;
		if (m_Button_Chat == null) { Debug.Log("Button_Chat is null!"); }

		m_Button_Friend = FindUIObject("Button_Friend") as IXUIButton;
		if (m_Button_Friend == null) { Debug.Log("Button_Friend is null!"); }

		m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
		if (m_Button_Left == null) { Debug.Log("Button_Left is null!"); }

		m_Button_LeftToEnd = FindUIObject("Button_LeftToEnd") as IXUIButton;
		if (m_Button_LeftToEnd == null) { Debug.Log("Button_LeftToEnd is null!"); }

		m_Button_Look = FindUIObject("Button_Look") as IXUIButton;
		if (m_Button_Look == null) { Debug.Log("Button_Look is null!"); }

		m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
		if (m_Button_Right == null) { Debug.Log("Button_Right is null!"); }

		m_Button_RightToEnd = FindUIObject("Button_RightToEnd") as IXUIButton;
		if (m_Button_RightToEnd == null) { Debug.Log("Button_RightToEnd is null!"); }

		m_Button_Ship = FindUIObject("Button_Ship") as IXUICheckBox;
		if (m_Button_Ship == null) { Debug.Log("Button_Ship is null!"); }

		m_Group_PersonalKill = FindUIObject("Group_PersonalKill") as IXUIGroup;
		if (m_Group_PersonalKill == null) { Debug.Log("Group_PersonalKill is null!"); }

		m_Group_PersonalLevel = FindUIObject("Group_PersonalLevel") as IXUIGroup;
		if (m_Group_PersonalLevel == null) { Debug.Log("Group_PersonalLevel is null!"); }

		m_Label_Page = FindUIObject("Label_Page") as IXUILabel;
		if (m_Label_Page == null) { Debug.Log("Label_Page is null!"); }

		m_Label_Ranking = FindUIObject("Label_Ranking") as IXUILabel;
		if (m_Label_Ranking == null) { Debug.Log("Label_Ranking is null!"); }

		m_List_Ciyuan = FindUIObject("List_Ciyuan") as IXUIList;
		if (m_List_Ciyuan == null) { Debug.Log("List_Ciyuan is null!"); }

		m_List_Personal = FindUIObject("List_Personal") as IXUIList;
		if (m_List_Personal == null) { Debug.Log("List_Personal is null!"); }

		m_List_Profession = FindUIObject("List_Profession") as IXUIList;
		if (m_List_Profession == null) { Debug.Log("List_Profession is null!"); }

		m_List_Ship = FindUIObject("List_Ship") as IXUIList;
		if (m_List_Ship == null) { Debug.Log("List_Ship is null!"); }

		m_AllProfession = FindUIObject("AllProfession") as IXUICheckBox;
		if (m_AllProfession == null) { Debug.Log("AllProfession is null!"); }

		m_Ciyuan = FindUIObject("Ciyuan") as IXUICheckBox;
		if (m_Ciyuan == null) { Debug.Log("Ciyuan is null!"); }

		m_HundredTower = FindUIObject("HundredTower") as IXUICheckBox;
		if (m_HundredTower == null) { Debug.Log("HundredTower is null!"); }

		m_Kill = FindUIObject("Kill") as IXUICheckBox;
		if (m_Kill == null) { Debug.Log("Kill is null!"); }

		m_Level = FindUIObject("Level") as IXUICheckBox;
		if (m_Level == null) { Debug.Log("Level is null!"); }

		m_Mage = FindUIObject("Mage") as IXUICheckBox;
		if (m_Mage == null) { Debug.Log("Mage is null!"); }

		m_Personal = FindUIObject("Personal") as IXUICheckBox;
		if (m_Personal == null) { Debug.Log("Personal is null!"); }

		m_Priest = FindUIObject("Priest") as IXUICheckBox;
		if (m_Priest == null) { Debug.Log("Priest is null!"); }

		m_Profession = FindUIObject("Profession") as IXUICheckBox;
		if (m_Profession == null) { Debug.Log("Profession is null!"); }

		m_Ship = FindUIObject("Ship") as IXUICheckBox;
		if (m_Ship == null) { Debug.Log("Ship is null!"); }

		m_Worrior = FindUIObject("Worrior") as IXUICheckBox;
		if (m_Worrior == null) { Debug.Log("Worrior is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Chat == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Button_Chat------ is null. ");
			m_Button_Chat = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Friend == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Button_Friend------ is null. ");
			m_Button_Friend = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_LeftToEnd == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Button_LeftToEnd------ is null. ");
			m_Button_LeftToEnd = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Look == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Button_Look------ is null. ");
			m_Button_Look = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_RightToEnd == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Button_RightToEnd------ is null. ");
			m_Button_RightToEnd = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Ship == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Button_Ship------ is null. ");
			m_Button_Ship = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Group_PersonalKill == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Group_PersonalKill------ is null. ");
			m_Group_PersonalKill = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_PersonalLevel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Group_PersonalLevel------ is null. ");
			m_Group_PersonalLevel = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Ranking == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Label_Ranking------ is null. ");
			m_Label_Ranking = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_List_Ciyuan == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : List_Ciyuan------ is null. ");
			m_List_Ciyuan = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_List_Personal == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : List_Personal------ is null. ");
			m_List_Personal = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_List_Profession == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : List_Profession------ is null. ");
			m_List_Profession = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_List_Ship == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : List_Ship------ is null. ");
			m_List_Ship = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_AllProfession == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : AllProfession------ is null. ");
			m_AllProfession = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Ciyuan == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Ciyuan------ is null. ");
			m_Ciyuan = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_HundredTower == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : HundredTower------ is null. ");
			m_HundredTower = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Kill == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Kill------ is null. ");
			m_Kill = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Level == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Level------ is null. ");
			m_Level = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Mage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Mage------ is null. ");
			m_Mage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Personal == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Personal------ is null. ");
			m_Personal = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Priest == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Priest------ is null. ");
			m_Priest = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Profession == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Profession------ is null. ");
			m_Profession = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Ship == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Ship------ is null. ");
			m_Ship = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Worrior == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRankingList : Worrior------ is null. ");
			m_Worrior = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
	}
}
