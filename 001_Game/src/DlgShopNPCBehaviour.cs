using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

// Binds the NPC shop's close button; in development mode a missing one becomes a placeholder.
public class DlgShopNPCBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close = null;

	public override void Init()
	{
		base.Init();
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton; if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }
		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgShopNPC : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
