/*
 * Binds the display/sound settings check boxes and the default, minimal and close buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgSystemEffectBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUICheckBox m_CheckBox_HideHeadInfo;
	public IXUICheckBox m_CheckBox_UnvisiblePlayer;
	public IXUICheckBox m_CheckBox_NoEffect;
	public IXUICheckBox m_CheckBox_MuteMusic;
	public IXUICheckBox m_CheckBox_MuteSound;
	public IXUIButton m_Button_Default;
	public IXUIButton m_Button_Minimal;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_CheckBox_HideHeadInfo = FindUIObject("Anchor/CheckBox_HideHeadInfo") as IXUICheckBox;
		if (m_CheckBox_HideHeadInfo == null) { Debug.Log("CheckBox_HideHeadInfo is null!"); }

		m_CheckBox_UnvisiblePlayer = FindUIObject("Anchor/CheckBox_UnvisiblePlayer") as IXUICheckBox;
		if (m_CheckBox_UnvisiblePlayer == null) { Debug.Log("CheckBox_UnvisiblePlayer is null!"); }

		m_CheckBox_NoEffect = FindUIObject("Anchor/CheckBox_NoEffect") as IXUICheckBox;
		if (m_CheckBox_NoEffect == null) { Debug.Log("CheckBox_NoEffect is null!"); }

		m_CheckBox_MuteMusic = FindUIObject("Anchor/CheckBox_MuteMusic") as IXUICheckBox;
		if (m_CheckBox_MuteMusic == null) { Debug.Log("CheckBox_MuteMusic is null!"); }

		m_CheckBox_MuteSound = FindUIObject("Anchor/CheckBox_MuteSound") as IXUICheckBox;
		if (m_CheckBox_MuteSound == null) { Debug.Log("CheckBox_MuteSound is null!"); }

		m_Button_Default = FindUIObject("Anchor/Button_Default") as IXUIButton;
		if (m_Button_Default == null) { Debug.Log("Button_Default is null!"); }

		m_Button_Minimal = FindUIObject("Anchor/Button_Minimal") as IXUIButton;
		if (m_Button_Minimal == null) { Debug.Log("Button_Minimal is null!"); }

		m_Button_Close = FindUIObject("Anchor/Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_CheckBox_HideHeadInfo == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystemEffect : CheckBox_HideHeadInfo------ is null. ");
			m_CheckBox_HideHeadInfo = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_CheckBox_UnvisiblePlayer == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystemEffect : CheckBox_UnvisiblePlayer------ is null. ");
			m_CheckBox_UnvisiblePlayer = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_CheckBox_NoEffect == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystemEffect : CheckBox_NoEffect------ is null. ");
			m_CheckBox_NoEffect = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_CheckBox_MuteMusic == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystemEffect : CheckBox_MuteMusic------ is null. ");
			m_CheckBox_MuteMusic = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_CheckBox_MuteSound == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystemEffect : CheckBox_MuteSound------ is null. ");
			m_CheckBox_MuteSound = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUICheckBox") as IXUICheckBox;
		}
		if (m_Button_Default == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystemEffect : Button_Default------ is null. ");
			m_Button_Default = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Minimal == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystemEffect : Button_Minimal------ is null. ");
			m_Button_Minimal = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSystemEffect : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
