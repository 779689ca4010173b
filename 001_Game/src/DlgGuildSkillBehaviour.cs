/*
 * Binds the guild skill panel's close button, medal and title labels, and skill list by widget
 * name. Each widget that is missing is logged. When the UI manager's ProtectionEnabled is set,
 * every field still null is refilled with a component fetched by type name.
 */
using Engine.Utility;
using UnityEngine;
using Game.UI.UICommon;
using table;
using Game.UI;

public class DlgGuildSkillBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUILabel m_Label_Medal;
	public IXUILabel m_Label_Title;
	public IXUIList m_List_GuildSkill;
	
	/// <summary>
	/// Each lookup casts with as, so a widget of the wrong type is logged and left null exactly
	/// like a missing one.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Button_Close =  FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
	
		m_Label_Medal =  FindUIObject("Label_Medal") as IXUILabel;
		if (m_Label_Medal == null)
		{
			Debug.Log("Label_Medal is null!");
		}
	
		// The title is looked up under XXX_MainFrame, so it depends on that node layout.
		m_Label_Title =  FindUIObject("XXX_MainFrame/Label_Title") as IXUILabel;
		if (m_Label_Title == null)
		{
			Debug.Log("Label_Title is null!");
		}
	
		m_List_GuildSkill =  FindUIObject("List_GuildSkill") as IXUIList;
		if (m_List_GuildSkill == null)
		{
			Debug.Log("List_GuildSkill is null!");
		}
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	/// <summary>
	/// Runs only after all lookups, and only with protection on. Fields that were found are left
	/// untouched.
	/// </summary>
	public void HandleNullException()
	{
			
		if(m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildSkill : Button_Close------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if(m_Label_Medal == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildSkill : Label_Medal------ is null. ");
			m_Label_Medal = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if(m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildSkill : Label_Title------ is null. ");
			m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if(m_List_GuildSkill == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildSkill : List_GuildSkill------ is null. ");
			m_List_GuildSkill = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
	
	}
}
