/*
 * Binds the PK target list and its close button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPKListBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIList m_List_Player;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_List_Player = FindUIObject("Anchor/List_Player") as IXUIList;
		if (m_List_Player == null) { Debug.Log("List_Player is null!"); }

		m_Button_Close = FindUIObject("Anchor/Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_List_Player == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPKList : List_Player------ is null. ");
			m_List_Player = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPKList : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
