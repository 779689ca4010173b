/*
 * Binds the NPC list panel's controls to fields by looking each one up by its path under the
 * panel, logging any that is missing or of the wrong type. When the UI factory reports protection
 * as enabled, Init then calls HandleNullException. That method fills each field still null with a
 * newly created factory component of the matching kind, so code reading the fields afterwards gets
 * an object instead of null. Init must run before the fields are read, since until then they hold
 * their default null.
 */
using UnityEngine;


public class DlgNpcListBehaviour : Game.UI.UICommon.XUIPanel 
{
public Game.UI.UICommon.IXUIButton m_Button_Close;
public Game.UI.UICommon.IXUIGroup m_Group_Title;
public Game.UI.UICommon.IXUICheckBox m_Checkbox_Task;
public Game.UI.UICommon.IXUICheckBox m_Checkbox_Function;
public Game.UI.UICommon.IXUILabel m_Label_TaskNPC;
public Game.UI.UICommon.IXUILabel m_Label_Function;
public Game.UI.UICommon.IXUIList m_ItemList_Npc;
public override void  Init()
{ 
		base.Init();//初始化储存对应控件变量
// The as cast gives null both when nothing is found at the path and when the found object is not
// an IXUIButton, so the check below covers both cases.
m_Button_Close       = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
if( m_Button_Close == null)
{
Debug.Log("Button_Close is null!");
}
m_Group_Title       = FindUIObject("Group_Title") as Game.UI.UICommon.IXUIGroup;
if( m_Group_Title == null)
{
Debug.Log("Group_Title is null!");
}
// Child paths are written from the panel root with each parent named, so this checkbox is looked
// up as Group_Title/Checkbox_Task.
m_Checkbox_Task       = FindUIObject("Group_Title/Checkbox_Task") as Game.UI.UICommon.IXUICheckBox;
if( m_Checkbox_Task == null)
{
Debug.Log("Checkbox_Task is null!");
}
m_Checkbox_Function       = FindUIObject("Group_Title/Checkbox_Function") as Game.UI.UICommon.IXUICheckBox;
if( m_Checkbox_Function == null)
{
Debug.Log("Checkbox_Function is null!");
}
m_Label_TaskNPC       = FindUIObject("Group_Title/Checkbox_Task/Label_TaskNPC") as Game.UI.UICommon.IXUILabel;
if( m_Label_TaskNPC == null)
{
Debug.Log("Label_TaskNPC is null!");
}
m_Label_Function       = FindUIObject("Group_Title/Checkbox_Function/Label_Function") as Game.UI.UICommon.IXUILabel;
if( m_Label_Function == null)
{
Debug.Log("Label_Function is null!");
}
// The list sits under Panel_NpcList, which has no field of its own.
m_ItemList_Npc       = FindUIObject("Panel_NpcList/ItemList_Npc") as Game.UI.UICommon.IXUIList;
if( m_ItemList_Npc == null)
{
Debug.Log("ItemList_Npc is null!");
}
// Only when the factory's IsProtectionEnabled() returns true are missing controls replaced; otherwise null fields
// stay null after Init.
if (Core.ServiceLocator<Platform.UIFactory>.Instance().IsProtectionEnabled()) 

		{

			HandleNullException();

		}
}
/// <summary>
/// Only fields that are still null are touched, so a second call adds nothing unless a field has
/// become null again.
/// </summary>
public void HandleNullException() 

	{

		if (m_Button_Close == null) 

		{

			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcList : Button_Close------ is null. "); 

			// The string names the kind of component to build. If the factory returns something
			// that does not implement the interface, the as cast still leaves the field null after
			// the warning.
			m_Button_Close = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as Game.UI.UICommon.IXUIButton;

		}

		if (m_Group_Title == null) 

		{

			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcList : Group_Title------ is null. "); 

			m_Group_Title = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;

		}

		if (m_Checkbox_Task == null) 

		{

			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcList : Checkbox_Task------ is null. "); 

			m_Checkbox_Task = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;

		}

		if (m_Checkbox_Function == null) 

		{

			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcList : Checkbox_Function------ is null. "); 

			m_Checkbox_Function = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;

		}

		if (m_Label_TaskNPC == null) 

		{

			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcList : Label_TaskNPC------ is null. "); 

			m_Label_TaskNPC = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as Game.UI.UICommon.IXUILabel;

		}

		if (m_Label_Function == null) 

		{

			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcList : Label_Function------ is null. "); 

			m_Label_Function = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as Game.UI.UICommon.IXUILabel;

		}

		// Each field is checked on its own, so the order of these blocks does not matter.
		if (m_ItemList_Npc == null) 

		{

			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNpcList : ItemList_Npc------ is null. "); 

			m_ItemList_Npc = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIList") as Game.UI.UICommon.IXUIList;

		}

	}
};
