/*
 * Binds the AFK exit group and its button to public fields when the panel initializes, finding
 * each by a path under the top-right anchor. Each lookup that fails is logged. In development
 * mode, HandleNullException then fills each field still null with a newly created widget of the
 * matching type from the UI factory.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgAFKExitBehaviour : XUIPanel
{
	public IXUIGroup m_Group_AFKExit;
	public IXUIButton m_Button_AFKExit;


    
	public override void Init()
	{
		base.Init();
		
		// The button's path nests inside the group's path, so both lookups depend on the same
		// prefab hierarchy.
		m_Group_AFKExit = FindUIObject("Anchor_TopRight/Group_AFKExit") as IXUIGroup;
		if (m_Group_AFKExit == null)
		{
			Debug.Log("Group_AFKExit is null!");
		}
		
		m_Button_AFKExit = FindUIObject("Anchor_TopRight/Group_AFKExit/Button_AFKExit") as IXUIButton;
		if (m_Button_AFKExit == null)
		{
			Debug.Log("Button_AFKExit is null!");
		}
		// Outside development mode, a failed lookup leaves its field null for later callers.
		if(ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}
	
		/// <summary>
		/// Checks the two fields independently, so one missing widget does not affect the other.
		/// </summary>
		public void HandleNullException()              
	{
		if (m_Group_AFKExit== null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAFKExit : Group_AFKExit------ is null. ");
			m_Group_AFKExit = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Button_AFKExit== null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAFKExit : Button_AFKExit------ is null. ");
			m_Button_AFKExit = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
