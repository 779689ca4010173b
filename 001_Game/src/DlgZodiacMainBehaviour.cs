/*
 * Binds the zodiac window's part groups (one per DlgZodiacMain.ShowType) and its close button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgZodiacMainBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIGroup m_Group_Main;
	public IXUIGroup m_Group_ProtectGem;
	public IXUIGroup m_Group_ShowOther;
	public IXUIGroup m_Group_Ticket;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_Group_Main = FindUIObject("Anchor/Group_Main") as IXUIGroup;
		if (m_Group_Main == null) { Debug.Log("Group_Main is null!"); }

		m_Group_ProtectGem = FindUIObject("Anchor/Group_ProtectGem") as IXUIGroup;
		if (m_Group_ProtectGem == null) { Debug.Log("Group_ProtectGem is null!"); }

		m_Group_ShowOther = FindUIObject("Anchor/Group_ShowOther") as IXUIGroup;
		if (m_Group_ShowOther == null) { Debug.Log("Group_ShowOther is null!"); }

		m_Group_Ticket = FindUIObject("Anchor/Group_Ticket") as IXUIGroup;
		if (m_Group_Ticket == null) { Debug.Log("Group_Ticket is null!"); }

		m_Button_Close = FindUIObject("Anchor/Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Group_Main == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgZodiacMain : Group_Main------ is null. ");
			m_Group_Main = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_ProtectGem == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgZodiacMain : Group_ProtectGem------ is null. ");
			m_Group_ProtectGem = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_ShowOther == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgZodiacMain : Group_ShowOther------ is null. ");
			m_Group_ShowOther = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Ticket == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgZodiacMain : Group_Ticket------ is null. ");
			m_Group_Ticket = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgZodiacMain : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
