/*
 * Binds the party-target page's widgets by their paths in the loaded panel: the close button, the
 * left and right buttons, the target list under Group_Clause, and the page label. Init looks each
 * one up and only logs when it is missing. When the UI manager's ProtectionEnabled flag is set,
 * HandleNullException then fills every field that is still null with a component fetched from the
 * UI manager by type name, so callers get an object instead of null.
 */
using Game.UI.UICommon;
using UnityEngine;
using Game.UI;
using Game.Common;

public class DlgPartySetting_1Behaviour : XUIPanel
{
	public IXUIButton  m_Button_Close;
	public IXUIButton  m_Button_Left;
	public IXUIButton  m_Button_Right;
	public IXUIList  m_List_Target;
	public IXUILabel  m_Label_Page;

	public override void Init()
	{
		base.Init();
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) 
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
		if (m_Button_Left == null) 
		{
			Debug.Log("Button_Left is null!");
		}
		m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
		if (m_Button_Right == null) 
		{
			Debug.Log("Button_Right is null!");
		}
		m_List_Target = FindUIObject("Group_Clause/List_Target") as IXUIList;
		if (m_List_Target == null) 
		{
			Debug.Log("List_Target is null!");
		}
		m_Label_Page = FindUIObject("Label_Page") as IXUILabel;
		if (m_Label_Page == null) 
		{
			Debug.Log("Label_Page is null!");
		}
		if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Checks the fields in the same order as Init and logs a warning that names the dialog and the
	/// widget. The replacement comes through an as-cast, so a field stays null if the manager
	/// returns nothing of that interface.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_1 : Button_Close------ is null. ");
			m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Left == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_1 : Button_Left------ is null. ");
			m_Button_Left = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Right == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_1 : Button_Right------ is null. ");
			m_Button_Right = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_List_Target == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_1 : List_Target------ is null. ");
			m_List_Target = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		if (m_Label_Page == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_1 : Label_Page------ is null. ");
			m_Label_Page = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	}

}
