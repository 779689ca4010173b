/*
 * Binds the create-character dialog's profession list, name input, random-name button and create
 * button. In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPlayerCreateBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIList m_List_Profession;
	public IXUIInput m_Input_Name;
	public IXUIButton m_Button_RandomName;
	public IXUIButton m_Button_Create;

	public override void Init()
	{
		base.Init();

		m_List_Profession = FindUIObject("List_Profession") as IXUIList;
		if (m_List_Profession == null) { Debug.Log("List_Profession is null!"); }

		m_Input_Name = FindUIObject("Group_Name/Input_Name") as IXUIInput;
		if (m_Input_Name == null) { Debug.Log("Input_Name is null!"); }

		m_Button_RandomName = FindUIObject("Group_Name/Button_RandomName") as IXUIButton;
		if (m_Button_RandomName == null) { Debug.Log("Button_RandomName is null!"); }

		m_Button_Create = FindUIObject("Button_Create") as IXUIButton;
		if (m_Button_Create == null) { Debug.Log("Button_Create is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_List_Profession == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerCreate : List_Profession------ is null. ");
			m_List_Profession = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Input_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerCreate : Input_Name------ is null. ");
			m_Input_Name = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIInput") as IXUIInput;
		}
		if (m_Button_RandomName == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerCreate : Button_RandomName------ is null. ");
			m_Button_RandomName = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Create == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerCreate : Button_Create------ is null. ");
			m_Button_Create = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
