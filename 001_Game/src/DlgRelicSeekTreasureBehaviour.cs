/*
 * Binds the treasure-event panel's controls to typed fields by looking each one up by its path
 * under the panel. Init logs every control that is missing or not of the expected interface. When
 * UIManager's ProtectionEnabled is set, Init then calls HandleNullException, which fills each
 * field that is still null with a generic component of the same kind from UIManager. With
 * protection on, dialog code can use the fields without null checks; with it off, missing fields
 * stay null.
 */
using Game;
using Game.UI.UICommon;

using Game.Common;
using UnityEngine;
public class DlgRelicSeekTreasureBehaviour : XUIPanel
{
	/// <summary>
	/// Every field starts null and is assigned only in Init and HandleNullException, so reading one
	/// before Init gives null.
	/// </summary>
	public IXUIButton m_Button_Close = null;
	public IXUIButton m_Button_State = null;
	public IXUIButton m_Button_GoTo = null;
	public IXUIButton m_Static_Award = null;
	public IXUIButton m_Button_Team = null;
	public IXUIButton m_Button_Close2 = null;
	public IXUIList m_Group_Content = null;
	public IXUIList m_List_AwardItem = null;
	public IXUIGroup m_Group_AwardGo = null;
	public IXUILabel m_Label_AwardG = null;
	public IXUILabel m_Label_Challenge = null;
	public IXUILabel m_Label_Time = null;

	
	public override void Init()
	{
		base.Init();

		// Paths are relative to the panel, and nested paths such as Group_AwardGo/Button_GoTo
		// reach children of a group. The as cast yields null both when nothing is found and when
		// the object is not an IXUIButton, so one log covers both cases.
		m_Button_Close = FindUIObject( "Button_Close" ) as IXUIButton;
		if(null == m_Button_Close)
		{
			Debug.Log("Button_Close is null!");
		}

		m_Button_State = FindUIObject( "Button_State" ) as IXUIButton;
		if(null == m_Button_State)
		{
			Debug.Log("Button_State is null!");
		}

		m_Button_GoTo = FindUIObject( "Group_AwardGo/Button_GoTo" ) as IXUIButton;
		if(null == m_Button_GoTo)
		{
			Debug.Log("Button_GoTo is null!");
		}

		// Static_Award is reached through Button_GoTo's path and bound as a button.
		m_Static_Award = FindUIObject( "Group_AwardGo/Button_GoTo/Static_Award" ) as IXUIButton;
		if(null == m_Static_Award)
		{
			Debug.Log("Static_Award is null!");
		}

		m_Button_Team = FindUIObject( "Group_AwardGo/Button_Team" ) as IXUIButton;
		if(null == m_Button_Team)
		{
			Debug.Log("Button_Team is null!");
		}

		m_Button_Close2 = FindUIObject( "Group_AwardGo/Button_Close2" ) as IXUIButton;
		if(null == m_Button_Close2)
		{
			Debug.Log("Button_Close2 is null!");
		}

		m_Group_Content = FindUIObject( "Group_AllClause/Group_Content" ) as IXUIList;
		if(null == m_Group_Content)
		{
			Debug.Log("Group_Content is null!");
		}

		m_List_AwardItem = FindUIObject( "Group_AwardGo/List_AwardItem" ) as IXUIList;
		if(null == m_List_AwardItem)
		{
			Debug.Log("List_AwardItem is null!");
		}

		// Each lookup uses its own full path, so binding the group after its children does not
		// affect them.
		m_Group_AwardGo = FindUIObject( "Group_AwardGo" ) as IXUIGroup;
		if(null == m_Group_AwardGo)
		{
			Debug.Log("Group_AwardGo is null!");
		}

		m_Label_AwardG = FindUIObject( "Group_AwardGo/XXX_MainFrame/Label_AwardG" ) as IXUILabel;
		if(null == m_Label_AwardG)
		{
			Debug.Log("Label_AwardG is null!");
		}

		m_Label_Challenge = FindUIObject( "Label_Challenge" ) as IXUILabel;
		if(null == m_Label_Challenge)
		{
			Debug.Log("Label_Challenge is null!");
		}

		m_Label_Time = FindUIObject( "Label_Time" ) as IXUILabel;
		if(null == m_Label_Time)
		{
			Debug.Log("Label_Time is null!");
		}
		        // Runs only after every lookup, so all missing fields are handled in one pass.
		        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
        	HandleNullException();
        }
	}
	
	/// <summary>
	/// Replaces only fields that are still null and leaves found controls untouched, so calling it
	/// again changes nothing once all fields are set. Each replacement asks UIManager.GetComponent
	/// for the type name matching the field's interface and casts with as. A field can therefore
	/// still end up null if that lookup returns nothing or another type.
	/// </summary>
	public void HandleNullException()
	{
		if(null == m_Button_Close)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : Button_Close------ is null. ");
			// Every missing button is filled from the same GetComponent call with the same type
			// name.
			m_Button_Close = Singleton<UIManager>.singleton.GetComponent( "XUIButton" ) as IXUIButton;
		}
		
		if(null == m_Button_State)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : Button_State------ is null. ");
			m_Button_State = Singleton<UIManager>.singleton.GetComponent( "XUIButton" ) as IXUIButton;
		}
		
		if(null == m_Button_GoTo)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : Button_GoTo------ is null. ");
			m_Button_GoTo = Singleton<UIManager>.singleton.GetComponent( "XUIButton" ) as IXUIButton;
		}
		
		if(null == m_Static_Award)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : Static_Award------ is null. ");
			m_Static_Award = Singleton<UIManager>.singleton.GetComponent( "XUIButton" ) as IXUIButton;
		}
		
		if(null == m_Button_Team)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : Button_Team------ is null. ");
			m_Button_Team = Singleton<UIManager>.singleton.GetComponent( "XUIButton" ) as IXUIButton;
		}
		
		if(null == m_Button_Close2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : Button_Close2------ is null. ");
			m_Button_Close2 = Singleton<UIManager>.singleton.GetComponent( "XUIButton" ) as IXUIButton;
		}
		
		if(null == m_Group_Content)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : Group_Content------ is null. ");
			// Both list fields use the XUIList type name, the group uses XUIGroup and the labels
			// use XUILabel.
			m_Group_Content = Singleton<UIManager>.singleton.GetComponent( "XUIList" ) as IXUIList;
		}
		
		if(null == m_List_AwardItem)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : List_AwardItem------ is null. ");
			m_List_AwardItem = Singleton<UIManager>.singleton.GetComponent( "XUIList" ) as IXUIList;
		}
		
		if(null == m_Group_AwardGo)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : Group_AwardGo------ is null. ");
			m_Group_AwardGo = Singleton<UIManager>.singleton.GetComponent( "XUIGroup" ) as IXUIGroup;
		}
		
		if(null == m_Label_AwardG)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : Label_AwardG------ is null. ");
			m_Label_AwardG = Singleton<UIManager>.singleton.GetComponent( "XUILabel" ) as IXUILabel;
		}
		
		if(null == m_Label_Challenge)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : Label_Challenge------ is null. ");
			m_Label_Challenge = Singleton<UIManager>.singleton.GetComponent( "XUILabel" ) as IXUILabel;
		}
		
		if(null == m_Label_Time)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasure : Label_Time------ is null. ");
			m_Label_Time = Singleton<UIManager>.singleton.GetComponent( "XUILabel" ) as IXUILabel;
		}
		
	}
}
