/*
 * Binds the system page's music, sound, effect and head info switches, the display settings button and the change role
 * and change account buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgSystemBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUICheckBox m_CheckBox_Music;
	public IXUICheckBox m_CheckBox_Sound;
	public IXUICheckBox m_CheckBox_Effect;
	public IXUICheckBox m_CheckBox_HeadInfo;
	public IXUIButton m_Button_ChangeRole;
	public IXUIButton m_Button_ChangeAccount;
	public IXUIButton m_Button_Effect;

	public override void Init()
	{
		base.Init();

		m_CheckBox_Music = FindUIObject("Group_Setting/CheckBox_Music") as IXUICheckBox;
		if (m_CheckBox_Music == null) { Debug.Log("CheckBox_Music is null!"); }

		m_CheckBox_Sound = FindUIObject("Group_Setting/CheckBox_Sound") as IXUICheckBox;
		if (m_CheckBox_Sound == null) { Debug.Log("CheckBox_Sound is null!"); }

		m_CheckBox_Effect = FindUIObject("Group_Setting/CheckBox_Effect") as IXUICheckBox;
		if (m_CheckBox_Effect == null) { Debug.Log("CheckBox_Effect is null!"); }

		m_CheckBox_HeadInfo = FindUIObject("Group_Setting/CheckBox_HeadInfo") as IXUICheckBox;
		if (m_CheckBox_HeadInfo == null) { Debug.Log("CheckBox_HeadInfo is null!"); }

		m_Button_ChangeRole = FindUIObject("Button_ChangeRole") as IXUIButton;
		if (m_Button_ChangeRole == null) { Debug.Log("Button_ChangeRole is null!"); }

		m_Button_ChangeAccount = FindUIObject("Button_ChangeAccount") as IXUIButton;
		if (m_Button_ChangeAccount == null) { Debug.Log("Button_ChangeAccount is null!"); }

		m_Button_Effect = FindUIObject("Button_Effect") as IXUIButton;
		if (m_Button_Effect == null) { Debug.Log("Button_Effect is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_CheckBox_Music == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystem : CheckBox_Music------ is null. ");
			m_CheckBox_Music = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_CheckBox_Sound == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystem : CheckBox_Sound------ is null. ");
			m_CheckBox_Sound = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_CheckBox_Effect == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystem : CheckBox_Effect------ is null. ");
			m_CheckBox_Effect = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_CheckBox_HeadInfo == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystem : CheckBox_HeadInfo------ is null. ");
			m_CheckBox_HeadInfo = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Button_ChangeRole == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystem : Button_ChangeRole------ is null. ");
			m_Button_ChangeRole = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_ChangeAccount == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystem : Button_ChangeAccount------ is null. ");
			m_Button_ChangeAccount = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Effect == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystem : Button_Effect------ is null. ");
			m_Button_Effect = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
