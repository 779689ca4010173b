/*
 * Binds the friend request panel's accept, reject and close buttons, paging buttons, page label
 * and friend list by widget name. Paging widgets are found under Group_Page and the list under
 * Group_Clause. Init logs each lookup that fails. When the UI manager's ProtectionEnabled is set,
 * it then refills every still-null field with a component fetched by type name.
 */
using Engine.Utility;
using UnityEngine;
using Game.UI.UICommon;
using table;
using Game.UI;

public class DlgFriendRequestBehaviour : XUIPanel
{
	public IXUIButton m_Button_Applyok;
	public IXUIButton m_Button_Applyno;
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUIList m_List_Friend;
	public IXUILabel m_Label_Page;
	
	/// <summary>
	/// Each lookup casts with as, so a widget of the wrong type is logged and left null like a
	/// missing one.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Button_Applyok =  FindUIObject("Button_Applyok") as IXUIButton;
		if (m_Button_Applyok == null)
		{
			Debug.Log("Button_Applyok is null!");
		}
	
		m_Button_Applyno =  FindUIObject("Button_Applyno") as IXUIButton;
		if (m_Button_Applyno == null)
		{
			Debug.Log("Button_Applyno is null!");
		}
	
		m_Button_Close =  FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
	
		// The paging button, and the page label below, are looked up inside Group_Page, so they
		// depend on that node structure.
		m_Button_Left =  FindUIObject("Group_Page/Button_Left") as IXUIButton;
		if (m_Button_Left == null)
		{
			Debug.Log("Button_Left is null!");
		}
	
		m_Button_Right =  FindUIObject("Group_Page/Button_Right") as IXUIButton;
		if (m_Button_Right == null)
		{
			Debug.Log("Button_Right is null!");
		}
	
		// The friend list sits inside Group_Clause rather than at the panel's top level.
		m_List_Friend =  FindUIObject("Group_Clause/List_Friend") as IXUIList;
		if (m_List_Friend == null)
		{
			Debug.Log("List_Friend is null!");
		}
	
		m_Label_Page =  FindUIObject("Group_Page/Label_Page") as IXUILabel;
		if (m_Label_Page == null)
		{
			Debug.Log("Label_Page is null!");
		}
		// HandleNullException runs only here, after all seven lookups, and only when protection is
		// enabled.
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	/// <summary>
	/// Logs a warning per null field and assigns a component of the matching type name. Fields
	/// bound by Init are not touched.
	/// </summary>
	public void HandleNullException()
	{
			
		if(m_Button_Applyok == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendRequest : Button_Applyok------ is null. ");
			m_Button_Applyok = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if(m_Button_Applyno == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendRequest : Button_Applyno------ is null. ");
			m_Button_Applyno = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if(m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendRequest : Button_Close------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if(m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendRequest : Button_Left------ is null. ");
			m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if(m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendRequest : Button_Right------ is null. ");
			m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if(m_List_Friend == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendRequest : List_Friend------ is null. ");
			m_List_Friend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
	
		if(m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendRequest : Label_Page------ is null. ");
			m_Label_Page = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
	}
}
