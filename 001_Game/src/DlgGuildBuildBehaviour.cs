/*
 * Binds the create-guild window's name input and its OK and close buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgGuildBuildBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIInput m_Input_Name;
	public IXUIButton m_Button_OK;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_Input_Name = FindUIObject("Anchor/Input_Name") as IXUIInput;
		if (m_Input_Name == null) { Debug.Log("Input_Name is null!"); }

		m_Button_OK = FindUIObject("Anchor/Button_OK") as IXUIButton;
		if (m_Button_OK == null) { Debug.Log("Button_OK is null!"); }

		m_Button_Close = FindUIObject("Anchor/Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Input_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBuild : Input_Name------ is null. ");
			m_Input_Name = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIInput") as IXUIInput;
		}
		if (m_Button_OK == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBuild : Button_OK------ is null. ");
			m_Button_OK = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBuild : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
