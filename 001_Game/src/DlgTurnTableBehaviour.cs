/*
 * Binds the turntable panel: award and page lists, titles and buttons. In development mode each
 * part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgTurnTableBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button;
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_GoOn;
	public IXUILabel m_Label_Title1;
	public IXUILabel m_Label_Title2;
	public IXUILabel m_Label_Title3;
	public IXUIList m_List_Award;
	public IXUIList m_List_CheckPage;

	public override void Init()
	{
		base.Init();

		m_Button = FindUIObject("Button") as IXUIButton;
		if (m_Button == null) { Debug.Log("Button is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Button_GoOn = FindUIObject("Button_GoOn") as IXUIButton;
		if (m_Button_GoOn == null) { Debug.Log("Button_GoOn is null!"); }

		m_Label_Title1 = FindUIObject("Label_Title1") as IXUILabel;
		if (m_Label_Title1 == null) { Debug.Log("Label_Title1 is null!"); }

		m_Label_Title2 = FindUIObject("Label_Title2") as IXUILabel;
		if (m_Label_Title2 == null) { Debug.Log("Label_Title2 is null!"); }

		m_Label_Title3 = FindUIObject("Label_Title3") as IXUILabel;
		if (m_Label_Title3 == null) { Debug.Log("Label_Title3 is null!"); }

		m_List_Award = FindUIObject("List_Award") as IXUIList;
		if (m_List_Award == null) { Debug.Log("List_Award is null!"); }

		m_List_CheckPage = FindUIObject("List_CheckPage") as IXUIList;
		if (m_List_CheckPage == null) { Debug.Log("List_CheckPage is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTurnTable : Button------ is null. ");
			m_Button = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTurnTable : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_GoOn == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTurnTable : Button_GoOn------ is null. ");
			m_Button_GoOn = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Title1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTurnTable : Label_Title1------ is null. ");
			m_Label_Title1 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Title2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTurnTable : Label_Title2------ is null. ");
			m_Label_Title2 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Title3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTurnTable : Label_Title3------ is null. ");
			m_Label_Title3 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_List_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTurnTable : List_Award------ is null. ");
			m_List_Award = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
			// The prefab's 3x3 grid: eight ring cells and the middle one (index 4).
			for (int i = 0; i < 9; i++) m_List_Award.AddListItem();
		}
		if (m_List_CheckPage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTurnTable : List_CheckPage------ is null. ");
			m_List_CheckPage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
	}
}
