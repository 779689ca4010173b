/*
 * Binds the owned-title panel's widgets to fields. Init looks up each widget by its path in the
 * panel hierarchy and logs any path that finds nothing; when the UI manager's protection flag is
 * on, it then calls HandleNullException. That method replaces each field still null after the
 * lookups with a component the UI manager returns for the widget's type name, and logs a warning
 * naming the panel and widget. The fallback pass must follow the lookups, since it acts on
 * whatever they left null.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI.UICommon;

public class DlgTitlePossessBehaviour : XUIPanel
{
	/// <summary>
	/// Group_CheckPage and its list sit at the root, while every other widget sits under
	/// XFrame_Right, split into Group_Attribute, Group_Tip and Group_TitlePicture.
	/// </summary>
	[SerializeField]
	public IXUIGroup m_Group_CheckPage;	//Auto Generated !!
	[SerializeField]
	public IXUIList m_List_CheckPage;	//Auto Generated !!
	[SerializeField]
	public IXUIButton m_Button_UseTitle;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_Attribute;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_Power;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_Tip;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_Name;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_Time;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_Time1;	//Auto Generated !!
	[SerializeField]
	public IXUIPicture m_Texture_TitlePicture;	//Auto Generated !!

	/// <summary>
	/// Every serialized value is overwritten here, because each field is reassigned from
	/// FindUIObject whether or not the lookup succeeds. The as cast turns a missing node, or a node
	/// of another widget type, into null.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Group_CheckPage = FindUIObject("Group_CheckPage") as IXUIGroup;
		if (m_Group_CheckPage == null)
		{
			Debug.Log("Group_CheckPage is null!");
		}
		// List_CheckPage is looked up by its full path from the root, not through
		// m_Group_CheckPage, so it can resolve even if the group lookup failed.
		m_List_CheckPage = FindUIObject("Group_CheckPage/List_CheckPage") as IXUIList;
		if (m_List_CheckPage == null)
		{
			Debug.Log("List_CheckPage is null!");
		}
		m_Button_UseTitle = FindUIObject("XFrame_Right/Button_UseTitle") as IXUIButton;
		if (m_Button_UseTitle == null)
		{
			Debug.Log("Button_UseTitle is null!");
		}
		m_Label_Attribute = FindUIObject("XFrame_Right/Group_Attribute/Label_Attribute") as IXUILabel;
		if (m_Label_Attribute == null)
		{
			Debug.Log("Label_Attribute is null!");
		}
		m_Label_Power = FindUIObject("XFrame_Right/Group_Attribute/Label_Power") as IXUILabel;
		if (m_Label_Power == null)
		{
			Debug.Log("Label_Power is null!");
		}
		m_Label_Tip = FindUIObject("XFrame_Right/Group_Tip/Label_Tip") as IXUILabel;
		if (m_Label_Tip == null)
		{
			Debug.Log("Label_Tip is null!");
		}
		m_Label_Name = FindUIObject("XFrame_Right/Group_TitlePicture/Label_Name") as IXUILabel;
		if (m_Label_Name == null)
		{
			Debug.Log("Label_Name is null!");
		}
		m_Label_Time = FindUIObject("XFrame_Right/Group_TitlePicture/Label_Time") as IXUILabel;
		if (m_Label_Time == null)
		{
			Debug.Log("Label_Time is null!");
		}
		// Label_Time and Label_Time1 are separate labels in the same Group_TitlePicture node, and
		// each needs its own exact path string.
		m_Label_Time1 = FindUIObject("XFrame_Right/Group_TitlePicture/Label_Time1") as IXUILabel;
		if (m_Label_Time1 == null)
		{
			Debug.Log("Label_Time1 is null!");
		}
		m_Texture_TitlePicture = FindUIObject("XFrame_Right/Group_TitlePicture/Texture_TitlePicture") as IXUIPicture;
		if (m_Texture_TitlePicture == null)
		{
			Debug.Log("Texture_TitlePicture is null!");
		}
		// Without protection, fields that failed to resolve are still null when Init returns.
		if(Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Checks the fields in the order Init resolves them. A field that already holds a widget is
	/// never replaced, so only mismatches between the layout and these paths are patched.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Group_CheckPage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitlePossess : Group_CheckPage------ is null. ");
			m_Group_CheckPage = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_List_CheckPage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitlePossess : List_CheckPage------ is null. ");
			m_List_CheckPage = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		if (m_Button_UseTitle == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitlePossess : Button_UseTitle------ is null. ");
			m_Button_UseTitle = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Label_Attribute == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitlePossess : Label_Attribute------ is null. ");
			m_Label_Attribute = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Power == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitlePossess : Label_Power------ is null. ");
			m_Label_Power = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Tip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitlePossess : Label_Tip------ is null. ");
			m_Label_Tip = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitlePossess : Label_Name------ is null. ");
			m_Label_Name = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Time == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitlePossess : Label_Time------ is null. ");
			m_Label_Time = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Time1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitlePossess : Label_Time1------ is null. ");
			m_Label_Time1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Texture_TitlePicture == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTitlePossess : Texture_TitlePicture------ is null. ");
			// The picture field is the only one here that falls back to XUIPicture. A returned
			// object that doesn't implement IXUIPicture leaves the field null.
			m_Texture_TitlePicture = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
	}
}
