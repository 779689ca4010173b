/*
 * Binds the integrate-view panel's close button, power label, soul list and skill list to child
 * objects found by name or path during Init. Each lookup that fails is logged. When the UI factory
 * reports that null handling is needed, HandleNullException then fills every field still null with
 * a generic instance created by the factory from a class name.
 */
using UnityEngine;
using UI;
using Game.UI;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgSeeIntegrateBehaviour : XUIPanel
{
    	public IXUIButton m_Button_Close;
	public IXUILabel m_Label_Power;
	public IXUIList m_List_Soul;
	public IXUIList m_List_Skill;
	public override void Init()
	{
		base.Init();
		// The as cast gives null both when no object has this path and when the object found is
		// not a button, so the log below covers both cases.
		m_Button_Close = (FindUIObject("Button_Close") as IXUIButton);
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Label_Power = (FindUIObject("Group_Power/Label_Power") as IXUILabel);
		if (m_Label_Power == null)
		{
			Debug.Log("Label_Power is null!");
		}
		m_List_Soul = (FindUIObject("List_Soul") as IXUIList);
		if (m_List_Soul == null)
		{
			Debug.Log("List_Soul is null!");
		}
		m_List_Skill = (FindUIObject("List_Skill") as IXUIList);
		if (m_List_Skill == null)
		{
			Debug.Log("List_Skill is null!");
		}
		// This check comes after all four lookups so that HandleNullException sees their final
		// results; if the factory declines, missing fields stay null.
		if(ServiceLocator<UIFactory>.GetInstance().IsNeedHandleNullException())
		{
			HandleNullException();
		}
	}
	
	/// <summary>
	/// Only fields that are still null are replaced, so controls found in the layout are kept; the
	/// two lists each get their own XUIList instance.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeIntegrate : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUIButton") as IXUIButton;
		}
		if (m_Label_Power == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeIntegrate : Label_Power------ is null. ");
			m_Label_Power = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUILabel") as IXUILabel;
		}
		if (m_List_Soul == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeIntegrate : List_Soul------ is null. ");
			m_List_Soul = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUIList") as IXUIList;
		}
		if (m_List_Skill == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeIntegrate : List_Skill------ is null. ");
			m_List_Skill = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUIList") as IXUIList;
		}
	}
}
