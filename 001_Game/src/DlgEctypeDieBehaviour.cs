/*
 * Binds the ectype death panel: the player's and the recommended fight power, the countdown and the
 * exit button. In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgEctypeDieBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_MyPower;
	public IXUILabel m_Label_RecommendPower;
	public IXUILabel m_Label_Time;
	public IXUIButton m_Button_Exit;

	public override void Init()
	{
		base.Init();

		m_Label_MyPower = FindUIObject("Label_MyPower") as IXUILabel;
		if (m_Label_MyPower == null) { Debug.Log("Label_MyPower is null!"); }

		m_Label_RecommendPower = FindUIObject("Label_RecommendPower") as IXUILabel;
		if (m_Label_RecommendPower == null) { Debug.Log("Label_RecommendPower is null!"); }

		m_Label_Time = FindUIObject("Label_Time") as IXUILabel;
		if (m_Label_Time == null) { Debug.Log("Label_Time is null!"); }

		m_Button_Exit = FindUIObject("Button_Exit") as IXUIButton;
		if (m_Button_Exit == null) { Debug.Log("Button_Exit is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_MyPower == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDie : Label_MyPower------ is null. ");
			m_Label_MyPower = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_RecommendPower == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDie : Label_RecommendPower------ is null. ");
			m_Label_RecommendPower = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Time == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDie : Label_Time------ is null. ");
			m_Label_Time = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_Exit == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDie : Button_Exit------ is null. ");
			m_Button_Exit = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
