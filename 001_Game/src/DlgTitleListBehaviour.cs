/*
 * Binds the all-titles panel: the class block list on the left and the detail pane of the
 * clicked title under XFrame_Right. In development mode each part the UI file lacks becomes a
 * fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgTitleListBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIGroup m_Group_CheckPage;
	public IXUIList m_List_CheckPage;
	public IXUILabel m_Label_Attribute;
	public IXUILabel m_Label_Power;
	public IXUILabel m_Label_Tip;
	public IXUILabel m_Label_Name;
	public IXUIPicture m_Texture_TitlePicture;

	public override void Init()
	{
		base.Init();

		m_Group_CheckPage = FindUIObject("Group_CheckPage") as IXUIGroup;
		if (m_Group_CheckPage == null) { Debug.Log("Group_CheckPage is null!"); }

		m_List_CheckPage = FindUIObject("Group_CheckPage/List_CheckPage") as IXUIList;
		if (m_List_CheckPage == null) { Debug.Log("List_CheckPage is null!"); }

		m_Label_Attribute = FindUIObject("XFrame_Right/Group_Attribute/Label_Attribute") as IXUILabel;
		if (m_Label_Attribute == null) { Debug.Log("Label_Attribute is null!"); }

		m_Label_Power = FindUIObject("XFrame_Right/Group_Attribute/Label_Power") as IXUILabel;
		if (m_Label_Power == null) { Debug.Log("Label_Power is null!"); }

		m_Label_Tip = FindUIObject("XFrame_Right/Group_Tip/Label_Tip") as IXUILabel;
		if (m_Label_Tip == null) { Debug.Log("Label_Tip is null!"); }

		m_Label_Name = FindUIObject("XFrame_Right/Group_TitlePicture/Label_Name") as IXUILabel;
		if (m_Label_Name == null) { Debug.Log("Label_Name is null!"); }

		m_Texture_TitlePicture = FindUIObject("XFrame_Right/Group_TitlePicture/Texture_TitlePicture") as IXUIPicture;
		if (m_Texture_TitlePicture == null) { Debug.Log("Texture_TitlePicture is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Group_CheckPage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitleList : Group_CheckPage------ is null. ");
			m_Group_CheckPage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_List_CheckPage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitleList : List_CheckPage------ is null. ");
			m_List_CheckPage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Label_Attribute == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitleList : Label_Attribute------ is null. ");
			m_Label_Attribute = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Power == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitleList : Label_Power------ is null. ");
			m_Label_Power = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Tip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitleList : Label_Tip------ is null. ");
			m_Label_Tip = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitleList : Label_Name------ is null. ");
			m_Label_Name = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Texture_TitlePicture == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitleList : Texture_TitlePicture------ is null. ");
			m_Texture_TitlePicture = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
	}
}
