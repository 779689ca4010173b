/*
 * Binds the pet overview screen's controls by looking each one up through FindUIObject with a
 * slash-separated path and casting it to the interface the field expects. Init runs every lookup
 * in a fixed order and logs each one that comes back null. After all lookups are done it checks
 * the UI manager's protection flag. Only when that flag is set does it call HandleNullException,
 * which walks the same fields again and fills the empty ones.
 */
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
using Game.Common;

/// <summary>
/// A panel whose public fields hold typed handles to its child controls; the fields are filled only
/// when Init runs.
/// </summary>
public class DlgPetMainUiBehaviour : Game.UI.UICommon.XUIPanel
{ 
	/// <summary>
	/// Every field below stays null until Init assigns it, and it can still be null afterwards when
	/// protection is off.
	/// </summary>
	public Game.UI.UICommon.IXUIButton	m_Button_Close;
	public Game.UI.UICommon.IXUIButton	m_Button_Relate;
	public Game.UI.UICommon.IXUIButton	m_Button_Fight;
	public Game.UI.UICommon.IXUIButton	m_Button_Rule;
	public Game.UI.UICommon.IXUILabel	m_Label_Relate;
	public Game.UI.UICommon.IXUILabel	m_Label_Fight;
	public Game.UI.UICommon.IXUILabel	m_Label_Attribute1;
	public Game.UI.UICommon.IXUILabel	m_Label_Attribute2;
	public Game.UI.UICommon.IXUILabel	m_Label_seperate;
	public Game.UI.UICommon.IXUIList	m_Group_PetList_Get;
	public Game.UI.UICommon.IXUIGroup	m_Group_seperate;
	public Game.UI.UICommon.IXUIScrollBar	m_ScrollBar;

	public override void Init()
	{
		// The base panel is initialised before any FindUIObject call, so every lookup below runs
		// on a panel that has already finished its own setup.
		base.Init();
		// The as cast gives null both when nothing is found at the path and when the object found
		// is not an IXUIButton, so both cases produce the same log line.
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		if( m_Button_Close == null )
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_Relate = FindUIObject("Button_Relate") as Game.UI.UICommon.IXUIButton;
		if( m_Button_Relate == null )
		{
			Debug.Log("Button_Relate is null!");
		}
		m_Button_Fight = FindUIObject("Button_Fight") as Game.UI.UICommon.IXUIButton;
		if( m_Button_Fight == null )
		{
			Debug.Log("Button_Fight is null!");
		}
		m_Button_Rule = FindUIObject("Button_Rule") as Game.UI.UICommon.IXUIButton;
		if( m_Button_Rule == null )
		{
			Debug.Log("Button_Rule is null!");
		}
		// This label is looked up under its button's path, so renaming or moving Button_Relate in
		// the scene breaks this lookup as well as the one above.
		m_Label_Relate = FindUIObject("Button_Relate/Label_Relate") as Game.UI.UICommon.IXUILabel;
		if( m_Label_Relate == null )
		{
			Debug.Log("Label_Relate is null!");
		}
		m_Label_Fight = FindUIObject("Button_Fight/Label_Fight") as Game.UI.UICommon.IXUILabel;
		if( m_Label_Fight == null )
		{
			Debug.Log("Label_Fight is null!");
		}
		m_Label_Attribute1 = FindUIObject("Group_Attribute/Label_Attribute1") as Game.UI.UICommon.IXUILabel;
		if( m_Label_Attribute1 == null )
		{
			Debug.Log("Label_Attribute1 is null!");
		}
		m_Label_Attribute2 = FindUIObject("Group_Attribute/Label_Attribute2") as Game.UI.UICommon.IXUILabel;
		if( m_Label_Attribute2 == null )
		{
			Debug.Log("Label_Attribute2 is null!");
		}
		// This path goes three levels deep and passes through the same Group_seperate node that
		// m_Group_seperate is bound to further down.
		m_Label_seperate = FindUIObject("Group_List/Group_seperate/Label_seperate") as Game.UI.UICommon.IXUILabel;
		if( m_Label_seperate == null )
		{
			Debug.Log("Label_seperate is null!");
		}
		// The two children of Group_List are cast to different interfaces, IXUIList here and
		// IXUIGroup for Group_seperate.
		m_Group_PetList_Get = FindUIObject("Group_List/Group_PetList_Get") as Game.UI.UICommon.IXUIList;
		if( m_Group_PetList_Get == null )
		{
			Debug.Log("Group_PetList_Get is null!");
		}
		m_Group_seperate = FindUIObject("Group_List/Group_seperate") as Game.UI.UICommon.IXUIGroup;
		if( m_Group_seperate == null )
		{
			Debug.Log("Group_seperate is null!");
		}
		m_ScrollBar = FindUIObject("ScrollBar") as Game.UI.UICommon.IXUIScrollBar;
		if( m_ScrollBar == null )
		{
			Debug.Log("ScrollBar is null!");
		}
		
		// This check runs after all lookups, so HandleNullException sees every field in its final
		// state. When the flag is off, missing controls keep their null fields and only the plain
		// logs above remain.
		if(Singleton<Game.UIManager>.singleton.ProtectionEnabled) {
			HandleNullException();
		}
	}
	
	/// <summary>
	/// Assigns only the fields that are still null and leaves found controls alone, so calling it
	/// again after a successful Init changes nothing. Each replacement is asked from the UI manager
	/// by a type-name string that matches the field's interface.
	/// </summary>
	public void HandleNullException()
	{
		if( m_Button_Close == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : Button_Close------ is null. ");
			// If the manager returns nothing that casts to IXUIButton, the field stays null and no
			// further message is logged.
			m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_Relate == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : Button_Relate------ is null. ");
			m_Button_Relate = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_Fight == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : Button_Fight------ is null. ");
			m_Button_Fight = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_Rule == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : Button_Rule------ is null. ");
			m_Button_Rule = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Label_Relate == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : Label_Relate------ is null. ");
			m_Label_Relate = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_Fight == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : Label_Fight------ is null. ");
			m_Label_Fight = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_Attribute1 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : Label_Attribute1------ is null. ");
			m_Label_Attribute1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_Attribute2 == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : Label_Attribute2------ is null. ");
			m_Label_Attribute2 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_seperate == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : Label_seperate------ is null. ");
			m_Label_seperate = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Group_PetList_Get == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : Group_PetList_Get------ is null. ");
			// The list field asks for an XUIList, not an XUIGroup, so it matches the IXUIList cast
			// used in Init.
			m_Group_PetList_Get = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_Group_seperate == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : Group_seperate------ is null. ");
			m_Group_seperate = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_ScrollBar == null )
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetMainUi : ScrollBar------ is null. ");
			// The scroll bar is the last field handled, which keeps the same order as the lookups
			// in Init.
			m_ScrollBar = Singleton<Game.UIManager>.singleton.GetComponent("XUIScrollBar") as Game.UI.UICommon.IXUIScrollBar;
		}
	}
}
