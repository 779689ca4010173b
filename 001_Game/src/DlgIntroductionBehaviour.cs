/*
 * Binds the introduction dialog's Button_Ok and Button_Cancel through FindUIObject and logs each
 * one that is missing. In debug mode it swaps any null for a new factory-made XUIButton and logs a
 * warning; outside debug mode a missing button stays null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgIntroductionBehaviour : XUIPanel
{
	public IXUIButton m_Button_Ok;
	public IXUIButton m_Button_Cancel;

	public override void Init()
	{
		base.Init();
		m_Button_Ok = FindUIObject("Button_Ok") as IXUIButton;
		if (m_Button_Ok == null)
		{
			Debug.Log("Button_Ok is null!");
		}
		m_Button_Cancel = FindUIObject("Button_Cancel") as IXUIButton;
		if (m_Button_Cancel == null)
		{
			Debug.Log("Button_Cancel is null!");
		}
		if (ServiceLocator<UIFactory>.Get().IsDebugMode())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Only null fields are replaced, so buttons that Init found are kept.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Ok == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgIntroduction" + " : " + "Button_Ok" + "------ is null. ");
			m_Button_Ok = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_Button_Cancel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgIntroduction" + " : " + "Button_Cancel" + "------ is null. ");
			m_Button_Cancel = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
	}
}
