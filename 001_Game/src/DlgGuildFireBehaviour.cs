/*
 * Binds the guild fire panel's widgets to fields by name: the close and fire buttons, the fire
 * caption, two info labels, the title and a progress bar. Init logs each lookup that fails. When
 * the UI manager's ProtectionEnabled is set, HandleNullException then refills every field still
 * null with a component fetched from the UI manager by type name. The later step only works after
 * all lookups have run, which is why Init calls it last.
 */
using Engine.Utility;
using UnityEngine;
using Game.UI.UICommon;
using table;
using Game.UI;

public class DlgGuildFireBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_GuildFire;
	public IXUILabel m_Label_GuildFire;
	public IXUILabel m_Label_Fire;
	public IXUILabel m_Label_Info1;
	public IXUILabel m_Label_Info2;
	public IXUILabel m_Label_Title;
	/// <summary>
	/// Group_Fire is bound as a progress widget, so the node must carry a progress component for
	/// the as-cast to succeed.
	/// </summary>
	public IXUIProgress m_Group_Fire;
	
	/// <summary>
	/// Each lookup casts with as, so a widget of the wrong type is logged and left null just like a
	/// missing one.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Button_Close =  FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
	
		m_Button_GuildFire =  FindUIObject("Button_GuildFire") as IXUIButton;
		if (m_Button_GuildFire == null)
		{
			Debug.Log("Button_GuildFire is null!");
		}
	
		// The caption label is looked up inside Button_GuildFire, so it depends on the button's
		// child layout.
		m_Label_GuildFire =  FindUIObject("Button_GuildFire/Label_GuildFire") as IXUILabel;
		if (m_Label_GuildFire == null)
		{
			Debug.Log("Label_GuildFire is null!");
		}
	
		m_Label_Fire =  FindUIObject("Label_Fire") as IXUILabel;
		if (m_Label_Fire == null)
		{
			Debug.Log("Label_Fire is null!");
		}
	
		m_Label_Info1 =  FindUIObject("Label_Info1") as IXUILabel;
		if (m_Label_Info1 == null)
		{
			Debug.Log("Label_Info1 is null!");
		}
	
		m_Label_Info2 =  FindUIObject("Label_Info2") as IXUILabel;
		if (m_Label_Info2 == null)
		{
			Debug.Log("Label_Info2 is null!");
		}
	
		// The title is found under XXX_MainFrame rather than at the panel's top level.
		m_Label_Title =  FindUIObject("XXX_MainFrame/Label_Title") as IXUILabel;
		if (m_Label_Title == null)
		{
			Debug.Log("Label_Title is null!");
		}
	
		m_Group_Fire =  FindUIObject("Group_Fire") as IXUIProgress;
		if (m_Group_Fire == null)
		{
			Debug.Log("Group_Fire is null!");
		}
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	/// <summary>
	/// Logs a warning for each null field and assigns a component by type name. Fields found by
	/// Init are not touched.
	/// </summary>
	public void HandleNullException()
	{
			
		if(m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildFire : Button_Close------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if(m_Button_GuildFire == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildFire : Button_GuildFire------ is null. ");
			m_Button_GuildFire = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if(m_Label_GuildFire == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildFire : Label_GuildFire------ is null. ");
			m_Label_GuildFire = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if(m_Label_Fire == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildFire : Label_Fire------ is null. ");
			m_Label_Fire = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if(m_Label_Info1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildFire : Label_Info1------ is null. ");
			m_Label_Info1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if(m_Label_Info2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildFire : Label_Info2------ is null. ");
			m_Label_Info2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if(m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildFire : Label_Title------ is null. ");
			m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		// The fallback uses the XUIProgress type, so the field keeps its progress interface.
		if(m_Group_Fire == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildFire : Group_Fire------ is null. ");
			m_Group_Fire = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
		}
	
	}
}
