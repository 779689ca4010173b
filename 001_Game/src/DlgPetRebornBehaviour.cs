/*
 * Binds the pet rebirth page's pet name, luck progress and rebirth button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPetRebornBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_Name;
	public IXUIProgress m_Progress_Lucky;
	public IXUIButton m_Button_Reborn;

	public override void Init()
	{
		base.Init();

		m_Label_Name = FindUIObject("Anchor/Label_Name") as IXUILabel;
		if (m_Label_Name == null) { Debug.Log("Label_Name is null!"); }

		m_Progress_Lucky = FindUIObject("Anchor/Progress_Lucky") as IXUIProgress;
		if (m_Progress_Lucky == null) { Debug.Log("Progress_Lucky is null!"); }

		m_Button_Reborn = FindUIObject("Anchor/Button_Reborn") as IXUIButton;
		if (m_Button_Reborn == null) { Debug.Log("Button_Reborn is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetReborn : Label_Name------ is null. ");
			m_Label_Name = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Progress_Lucky == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetReborn : Progress_Lucky------ is null. ");
			m_Progress_Lucky = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIProgress") as IXUIProgress;
		}
		if (m_Button_Reborn == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetReborn : Button_Reborn------ is null. ");
			m_Button_Reborn = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
