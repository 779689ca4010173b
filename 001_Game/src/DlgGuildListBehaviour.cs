/*
 * Binds the guild list, its page buttons, the create-guild button and the close button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgGuildListBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIList m_List_Guild;
	public IXUIButton m_Button_PrevPage;
	public IXUIButton m_Button_NextPage;
	public IXUIButton m_Button_Create;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_List_Guild = FindUIObject("Anchor/List_Guild") as IXUIList;
		if (m_List_Guild == null) { Debug.Log("List_Guild is null!"); }

		m_Button_PrevPage = FindUIObject("Anchor/Button_PrevPage") as IXUIButton;
		if (m_Button_PrevPage == null) { Debug.Log("Button_PrevPage is null!"); }

		m_Button_NextPage = FindUIObject("Anchor/Button_NextPage") as IXUIButton;
		if (m_Button_NextPage == null) { Debug.Log("Button_NextPage is null!"); }

		m_Button_Create = FindUIObject("Anchor/Button_Create") as IXUIButton;
		if (m_Button_Create == null) { Debug.Log("Button_Create is null!"); }

		m_Button_Close = FindUIObject("Anchor/Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_List_Guild == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildList : List_Guild------ is null. ");
			m_List_Guild = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Button_PrevPage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildList : Button_PrevPage------ is null. ");
			m_Button_PrevPage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_NextPage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildList : Button_NextPage------ is null. ");
			m_Button_NextPage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Create == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildList : Button_Create------ is null. ");
			m_Button_Create = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildList : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
