/*
 * Binds the breakthrough material pet list and its OK and close buttons.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPetStarSelectBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIList m_List_Pet;
	public IXUIButton m_Button_OK;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_List_Pet = FindUIObject("Anchor/List_Pet") as IXUIList;
		if (m_List_Pet == null) { Debug.Log("List_Pet is null!"); }

		m_Button_OK = FindUIObject("Anchor/Button_OK") as IXUIButton;
		if (m_Button_OK == null) { Debug.Log("Button_OK is null!"); }

		m_Button_Close = FindUIObject("Anchor/Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_List_Pet == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetStarSelect : List_Pet------ is null. ");
			m_List_Pet = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Button_OK == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetStarSelect : Button_OK------ is null. ");
			m_Button_OK = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetStarSelect : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
