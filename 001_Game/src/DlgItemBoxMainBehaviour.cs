/*
 * Binds this dialog's labels, buttons and background group to their objects in the loaded UI by
 * path, and logs each one that cannot be found. Lookups happen in Init, which also calls the base
 * setup first. When the UI manager's protection setting is on, HandleNullException then fills each
 * still-null field with a component that the manager returns for that widget type. With protection
 * off, missing widgets stay null and are only logged.
 */
using UnityEngine;
using Game.UI;
using Game.Common;
using Game.UI.UICommon;

public class DlgItemBoxMainBehaviour : XUIPanel
{

	/// <summary>
	/// Filled only by Init, and possibly by HandleNullException; each may be null until then, or
	/// afterwards if its lookup failed.
	/// </summary>
	public IXUILabel m_Label_Title;
	public IXUILabel m_Label_OneOpen;
	public IXUILabel m_Label_TenOpen;
	public IXUILabel m_Label_TextInfo;
	public IXUIButton m_Button_OneOpen;
	public IXUIButton m_Button_TenOpen;
	public IXUIButton m_Button_Close;
	public IXUIGroup m_Group_Back;

	public override void Init()
	{
		base.Init();
		m_Label_Title = FindUIObject("XXXX_BGStretch/Group_Muti/Label_Title") as IXUILabel;
		if (m_Label_Title == null) 
		{
			Debug.Log("Label_Title is null!");
		}
		// This label's path sits under the Button_OneOpen node, so renaming that button in the
		// resources breaks both this lookup and the button lookup.
		m_Label_OneOpen = FindUIObject("Button_OneOpen/Label_OneOpen") as IXUILabel;
		if (m_Label_OneOpen == null) 
		{
			Debug.Log("Label_OneOpen is null!");
		}
		m_Label_TenOpen = FindUIObject("Button_TenOpen/Label_TenOpen") as IXUILabel;
		if (m_Label_TenOpen == null) 
		{
			Debug.Log("Label_TenOpen is null!");
		}
		m_Label_TextInfo = FindUIObject("Label_TextInfo") as IXUILabel;
		if (m_Label_TextInfo == null) 
		{
			Debug.Log("Label_TextInfo is null!");
		}
		m_Button_OneOpen = FindUIObject("Button_OneOpen") as IXUIButton;
		if (m_Button_OneOpen == null) 
		{
			Debug.Log("Button_OneOpen is null!");
		}
		m_Button_TenOpen = FindUIObject("Button_TenOpen") as IXUIButton;
		if (m_Button_TenOpen == null) 
		{
			Debug.Log("Button_TenOpen is null!");
		}
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) 
		{
			Debug.Log("Button_Close is null!");
		}
		m_Group_Back = FindUIObject("Group_Back") as IXUIGroup;
		if (m_Group_Back == null) 
		{
			Debug.Log("Group_Back is null!");
		}
		// This runs after every lookup, so it sees the final result of all of them.
		if(Singleton<Game.UIManager>.singleton.ProtectionEnabled)
			HandleNullException();
	}

	/// <summary>
	/// Only null fields are touched and found widgets are kept, so a second call changes nothing
	/// that already has a value.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Label_Title == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxMain : Label_Title------ is null. ");
			// The `as` cast gives null if the returned component does not implement IXUILabel,
			// which would leave the field null even here.
			m_Label_Title = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel ;
		}
		if (m_Label_OneOpen == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxMain : Label_OneOpen------ is null. ");
			m_Label_OneOpen = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel ;
		}
		if (m_Label_TenOpen == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxMain : Label_TenOpen------ is null. ");
			m_Label_TenOpen = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel ;
		}
		if (m_Label_TextInfo == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxMain : Label_TextInfo------ is null. ");
			m_Label_TextInfo = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel ;
		}
		if (m_Button_OneOpen == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxMain : Button_OneOpen------ is null. ");
			m_Button_OneOpen = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton ;
		}
		if (m_Button_TenOpen == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxMain : Button_TenOpen------ is null. ");
			m_Button_TenOpen = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton ;
		}
		if (m_Button_Close == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxMain : Button_Close------ is null. ");
			m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton ;
		}
		if (m_Group_Back == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxMain : Group_Back------ is null. ");
			// The type name passed here must match the field's interface; "XUIGroup" pairs with
			// IXUIGroup, as the label and button names pair with theirs.
			m_Group_Back = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup ;
		}
	}

}
