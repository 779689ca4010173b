/*
 * Binds the pet-to-egg confirmation's pet name and its OK and cancel buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPetRestoreBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_Name;
	public IXUIButton m_Button_OK;
	public IXUIButton m_Button_Cancel;

	public override void Init()
	{
		base.Init();

		m_Label_Name = FindUIObject("Anchor/Label_Name") as IXUILabel;
		if (m_Label_Name == null) { Debug.Log("Label_Name is null!"); }

		m_Button_OK = FindUIObject("Anchor/Button_OK") as IXUIButton;
		if (m_Button_OK == null) { Debug.Log("Button_OK is null!"); }

		m_Button_Cancel = FindUIObject("Anchor/Button_Cancel") as IXUIButton;
		if (m_Button_Cancel == null) { Debug.Log("Button_Cancel is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRestore : Label_Name------ is null. ");
			m_Label_Name = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_OK == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRestore : Button_OK------ is null. ");
			m_Button_OK = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Cancel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRestore : Button_Cancel------ is null. ");
			m_Button_Cancel = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
