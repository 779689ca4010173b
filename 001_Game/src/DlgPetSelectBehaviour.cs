/*
 * Binds the pet picker: the pet list and the close button. In development mode each part the UI
 * file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPetSelectBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIList m_List_Pet;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_List_Pet = FindUIObject("List_Pet") as IXUIList;
		if (m_List_Pet == null) { Debug.Log("List_Pet is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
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
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSelect : List_Pet------ is null. ");
			m_List_Pet = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSelect : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
