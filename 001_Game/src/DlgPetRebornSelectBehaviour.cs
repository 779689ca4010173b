/*
 * Binds the rolled rebirth attributes and the keep and replace buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPetRebornSelectBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUILabel m_Label_Nature;
	public IXUILabel m_Label_Quality;
	public IXUILabel m_Label_GrowthRate;
	public IXUIButton m_Button_Keep;
	public IXUIButton m_Button_Replace;

	public override void Init()
	{
		base.Init();

		m_Label_Nature = FindUIObject("Anchor/Label_Nature") as IXUILabel;
		if (m_Label_Nature == null) { Debug.Log("Label_Nature is null!"); }

		m_Label_Quality = FindUIObject("Anchor/Label_Quality") as IXUILabel;
		if (m_Label_Quality == null) { Debug.Log("Label_Quality is null!"); }

		m_Label_GrowthRate = FindUIObject("Anchor/Label_GrowthRate") as IXUILabel;
		if (m_Label_GrowthRate == null) { Debug.Log("Label_GrowthRate is null!"); }

		m_Button_Keep = FindUIObject("Anchor/Button_Keep") as IXUIButton;
		if (m_Button_Keep == null) { Debug.Log("Button_Keep is null!"); }

		m_Button_Replace = FindUIObject("Anchor/Button_Replace") as IXUIButton;
		if (m_Button_Replace == null) { Debug.Log("Button_Replace is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Label_Nature == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRebornSelect : Label_Nature------ is null. ");
			m_Label_Nature = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Quality == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRebornSelect : Label_Quality------ is null. ");
			m_Label_Quality = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_GrowthRate == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRebornSelect : Label_GrowthRate------ is null. ");
			m_Label_GrowthRate = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_Keep == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRebornSelect : Button_Keep------ is null. ");
			m_Button_Keep = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Replace == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetRebornSelect : Button_Replace------ is null. ");
			m_Button_Replace = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
