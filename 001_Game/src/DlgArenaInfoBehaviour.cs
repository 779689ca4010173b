/*
 * Binds the arena info dialog's close button and info list to public fields when the panel
 * initializes, finding each by a path relative to the panel. Each miss is logged. In development
 * mode, HandleNullException swaps each null field for a fresh widget of the matching type from the
 * UI factory.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgArenaInfoBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIList m_List_Info;

	public override void Init()
	{
		base.Init();
		
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		
		m_List_Info = FindUIObject("List_Info") as IXUIList;
		if (m_List_Info == null)
		{
			Debug.Log("List_Info is null!");
		}
		// Outside development mode, a missing widget stays null, and DlgArenaInfo dereferences
		// these fields directly.
		if(ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}
	
		public void HandleNullException()              
	{
		if (m_Button_Close== null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaInfo : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_List_Info== null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaInfo : List_Info------ is null. ");
			m_List_Info = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
	}
}
