/*
 * Binds the opening story's text label and its skip button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgStorylineBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_Storyline;
	public IXUIButton m_Button_Skip;

	public override void Init()
	{
		base.Init();

		m_Label_Storyline = FindUIObject("Label_Storyline") as IXUILabel;
		if (m_Label_Storyline == null) { Debug.Log("Label_Storyline is null!"); }

		m_Button_Skip = FindUIObject("Button_Skip") as IXUIButton;
		if (m_Button_Skip == null) { Debug.Log("Button_Skip is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_Storyline == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgStoryline : Label_Storyline------ is null. ");
			m_Label_Storyline = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_Skip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgStoryline : Button_Skip------ is null. ");
			m_Button_Skip = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
