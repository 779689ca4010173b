/*
 * Binds the guild officer appointment panel to its widgets: two buttons, four labels under
 * Group_Label and a list under Group_CheckPage. Init looks each one up by path and logs every
 * miss. It calls HandleNullException only when UIManager has ProtectionEnabled set, and that
 * method fills still-null fields with a component that UIManager returns for the type name. With
 * protection off, a missing widget leaves its field null for callers to handle.
 */
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

public class DlgGuildSetOfficialBehaviour : XUIPanel
{
	public IXUIButton m_Button_Appoint;
	public IXUIButton m_Button_Close;
	/// <summary>
	/// Label_Info1 to Label_Info3 and Label_Title are siblings under Group_Label, so moving that
	/// group means updating all four paths.
	/// </summary>
	public IXUILabel m_Label_Info1;
	public IXUILabel m_Label_Info2;
	public IXUILabel m_Label_Info3;
	public IXUILabel m_Label_Title;
	public IXUIList m_List_CheckPage;

	/// <summary>
	/// Call this before reading any field. A lookup yields null both when the path is absent and
	/// when the object found is not of the cast's widget type, and both cases produce the same log
	/// line.
	/// </summary>
	public override void Init()
	{
		base.Init();
		this.m_Button_Appoint = (base.FindUIObject("Button_Appoint") as IXUIButton);
		if (this.m_Button_Appoint == null)
		{
			Debug.Log("Button_Appoint is null!");
		}
		this.m_Button_Close = (base.FindUIObject("Button_Close") as IXUIButton);
		if (this.m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		this.m_Label_Info1 = (base.FindUIObject("Group_Label/Label_Info1") as IXUILabel);
		if (this.m_Label_Info1 == null)
		{
			Debug.Log("Label_Info1 is null!");
		}
		this.m_Label_Info2 = (base.FindUIObject("Group_Label/Label_Info2") as IXUILabel);
		if (this.m_Label_Info2 == null)
		{
			Debug.Log("Label_Info2 is null!");
		}
		this.m_Label_Info3 = (base.FindUIObject("Group_Label/Label_Info3") as IXUILabel);
		if (this.m_Label_Info3 == null)
		{
			Debug.Log("Label_Info3 is null!");
		}
		this.m_Label_Title = (base.FindUIObject("Group_Label/Label_Title") as IXUILabel);
		if (this.m_Label_Title == null)
		{
			Debug.Log("Label_Title is null!");
		}
		// The list is reached through Group_CheckPage and is the panel's only IXUIList field.
		this.m_List_CheckPage = (base.FindUIObject("Group_CheckPage/List_CheckPage") as IXUIList);
		if (this.m_List_CheckPage == null)
		{
			Debug.Log("List_CheckPage is null!");
		}
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			this.HandleNullException();
		}
	}

	/// <summary>
	/// Only null fields are touched, so found widgets survive repeated calls. Buttons and labels
	/// fall back to "XUIButton" and "XUILabel" components, and the list falls back to "XUIList".
	/// Each warning includes the panel name DlgGuildSetOfficial so the log shows which layout is
	/// missing the widget.
	/// </summary>
	public void HandleNullException()
	{
		if (this.m_Button_Appoint == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildSetOfficial : Button_Appoint------ is null. ");
			this.m_Button_Appoint = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildSetOfficial : Button_Close------ is null. ");
			this.m_Button_Close = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Label_Info1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildSetOfficial : Label_Info1------ is null. ");
			this.m_Label_Info1 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Info2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildSetOfficial : Label_Info2------ is null. ");
			this.m_Label_Info2 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Info3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildSetOfficial : Label_Info3------ is null. ");
			this.m_Label_Info3 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildSetOfficial : Label_Title------ is null. ");
			this.m_Label_Title = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_List_CheckPage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildSetOfficial : List_CheckPage------ is null. ");
			this.m_List_CheckPage = (Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList);
		}
	}
}
