/*
 * Binds the card activity panel: the rule and time labels and the close and top-up buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgJDcardBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_TopUp;
	public IXUILabel m_Label_Rule;
	public IXUILabel m_Label_Time;

	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Button_TopUp = FindUIObject("Button_TopUp") as IXUIButton;
		if (m_Button_TopUp == null) { Debug.Log("Button_TopUp is null!"); }

		m_Label_Rule = FindUIObject("Label_Rule") as IXUILabel;
		if (m_Label_Rule == null) { Debug.Log("Label_Rule is null!"); }

		m_Label_Time = FindUIObject("Label_Time") as IXUILabel;
		if (m_Label_Time == null) { Debug.Log("Label_Time is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJDcard : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_TopUp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJDcard : Button_TopUp------ is null. ");
			m_Button_TopUp = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Rule == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJDcard : Label_Rule------ is null. ");
			m_Label_Rule = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Time == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgJDcard : Label_Time------ is null. ");
			m_Label_Time = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
