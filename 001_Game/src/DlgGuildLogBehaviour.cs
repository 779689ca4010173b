/*
 * Binds the guild log panel's widgets by path when the panel initialises: the close, left and
 * right buttons, the log list and a number label. Every failed lookup is logged. When the UI
 * manager's protection flag is on, HandleNullException then fills the missing fields with
 * components taken from the UI manager.
 */
using UnityEngine;
using Game.UI.UICommon;

using Game.UI;
using Game.Logic;

public class DlgGuildLogBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUIList m_List_GuildLog;
	public IXUILabel m_Label_Num;
	
	public override void Init()
	{
		base.Init();
		// Paths are relative to this panel, with slashes for nesting; the as-cast yields null both
		// when no object is found and when the object found is of another type.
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
	
		m_List_GuildLog = FindUIObject("Group_Clause/List_GuildLog") as IXUIList;
		if (m_List_GuildLog == null)
		{
			Debug.Log("List_GuildLog is null!");
		}
	
		m_Label_Num = FindUIObject("XXX_MainFrame/Label_Num") as IXUILabel;
		if (m_Label_Num == null)
		{
			Debug.Log("Label_Num is null!");
		}
	
		// Substitution runs last, after every lookup, so it sees exactly which fields are still
		// null.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	
	/// <summary>
	/// For each field still null, logs a mismatch warning and assigns the UIManager's component for
	/// the matching type name; fields that were found are left untouched.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLog : Button_Close------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLog : Button_Left------ is null. ");
			m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLog : Button_Right------ is null. ");
			m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if (m_List_GuildLog == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLog : List_GuildLog------ is null. ");
			m_List_GuildLog = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
	
		if (m_Label_Num == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildLog : Label_Num------ is null. ");
			m_Label_Num = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	}
}
