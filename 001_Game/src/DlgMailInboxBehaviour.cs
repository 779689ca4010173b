/*
 * Binds the mail inbox dialog's controls to public fields when the panel is initialised. Init
 * looks up each button, list, group and label by a bare name or a slash-separated path, casts the
 * result to the field's interface and logs the name of any lookup that comes back null. After
 * every lookup has run, and only if the UIManager singleton reports ProtectionEnabled,
 * HandleNullException fills each field that is still null with a component fetched from that
 * singleton by type name. With ProtectionEnabled off, failed fields stay null, so code that reads
 * them must check first.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI.UICommon.Pagination;


public class DlgMailInboxBehaviour : Game.UI.UICommon.XUIPanel
{
	#region XUIObject in Variable
	/// <summary>
	/// Delete, DeleteAll and ExtractAll are found by bare name. Extract is found under
	/// Group_Extract, and the two page arrows under Group_Inbox/Group_Page.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Delete;
	public Game.UI.UICommon.IXUIButton m_Button_DeleteAll;
	public Game.UI.UICommon.IXUIButton m_Button_ExtractAll;
	public Game.UI.UICommon.IXUIButton m_Button_Extract;
	// Answers the mail being read.
	public Game.UI.UICommon.IXUIButton m_Button_Reply;
	public Game.UI.UICommon.IXUIButton m_Button_Right;
	public Game.UI.UICommon.IXUIButton m_Button_Left;
	/// <summary>
	/// Despite its Group_ prefix, Group_Item is bound as an IXUIList, like List_Mail. The field's
	/// type, not its name, decides which cast is tried.
	/// </summary>
	public Game.UI.UICommon.IXUIList m_Group_Item;
	public Game.UI.UICommon.IXUIList m_List_Mail;
	/// <summary>
	/// Group_Inbox is also the first segment of the paths for the page controls and the mail list,
	/// but those are looked up by their full paths, not through this field.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Group_Inbox;
	public Game.UI.UICommon.IXUILabel m_Label_Page;
	public Game.UI.UICommon.IXUILabel m_Label_Message;
	public Game.UI.UICommon.IXUILabel m_Label_SenderMessage;
	public Game.UI.UICommon.IXUILabel m_Label_ThemeMessage;
	public Game.UI.UICommon.IXUILabel m_Label_NoMail;

	/// <summary>
	/// Fills the fields in declaration order. A failed lookup is only logged and never thrown, so
	/// every later lookup still runs.
	/// </summary>
	public override void Init()
	{
		// The base setup runs before the first FindUIObject call.
		base.Init();
	
		// The as-cast yields null both when nothing is found and when the object found does not
		// implement IXUIButton, so this one log line covers both cases.
		m_Button_Delete = FindUIObject("Button_Delete") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Delete == null)
		{
			Debug.Log("Button_Delete is null!");
		}
	
		m_Button_DeleteAll = FindUIObject("Button_DeleteAll") as Game.UI.UICommon.IXUIButton;
		if(m_Button_DeleteAll == null)
		{
			Debug.Log("Button_DeleteAll is null!");
		}
	
		m_Button_ExtractAll = FindUIObject("Button_ExtractAll") as Game.UI.UICommon.IXUIButton;
		if(m_Button_ExtractAll == null)
		{
			Debug.Log("Button_ExtractAll is null!");
		}
	
		m_Button_Extract = FindUIObject("Group_Extract/Button_Extract") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Extract == null)
		{
			Debug.Log("Button_Extract is null!");
		}
	
		m_Button_Reply = FindUIObject("Group_Extract/Button_Reply") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Reply == null)
		{
			Debug.Log("Button_Reply is null!");
		}
		m_Button_Right = FindUIObject("Group_Inbox/Group_Page/Button_Right") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Right == null)
		{
			Debug.Log("Button_Right is null!");
		}
	
		m_Button_Left = FindUIObject("Group_Inbox/Group_Page/Button_Left") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Left == null)
		{
			Debug.Log("Button_Left is null!");
		}
	
		m_Group_Item = FindUIObject("Group_Extract/Group_Item") as Game.UI.UICommon.IXUIList;
		if(m_Group_Item == null)
		{
			Debug.Log("Group_Item is null!");
		}
	
		// List_Mail sits four levels down. Renaming any node along this path makes the lookup fail
		// and leaves the field null.
		m_List_Mail = FindUIObject("Group_Inbox/Group_MailDetail_InPanel/Panel/List_Mail") as Game.UI.UICommon.IXUIList;
		if(m_List_Mail == null)
		{
			Debug.Log("List_Mail is null!");
		}
	
		m_Group_Inbox = FindUIObject("Group_Inbox") as Game.UI.UICommon.IXUIGroup;
		if(m_Group_Inbox == null)
		{
			Debug.Log("Group_Inbox is null!");
		}
	
		m_Label_Page = FindUIObject("Group_Inbox/Group_Page/Label_Page") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Page == null)
		{
			Debug.Log("Label_Page is null!");
		}
	
		m_Label_Message = FindUIObject("Label_Message") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Message == null)
		{
			Debug.Log("Label_Message is null!");
		}
	
		m_Label_SenderMessage = FindUIObject("Label_SenderMessage") as Game.UI.UICommon.IXUILabel;
		if(m_Label_SenderMessage == null)
		{
			Debug.Log("Label_SenderMessage is null!");
		}
	
		m_Label_ThemeMessage = FindUIObject("Label_ThemeMessage") as Game.UI.UICommon.IXUILabel;
		if(m_Label_ThemeMessage == null)
		{
			Debug.Log("Label_ThemeMessage is null!");
		}
	
		m_Label_NoMail = FindUIObject("Label_NoMail") as Game.UI.UICommon.IXUILabel;
		if(m_Label_NoMail == null)
		{
			Debug.Log("Label_NoMail is null!");
		}
	
		// Checked only after all lookups, so the replacement pass sees every field that failed.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	
	/// <summary>
	/// Changes only fields that are still null, so bound controls are kept, and calling it again
	/// does nothing unless a field has been cleared. Each miss logs a warning naming DlgMailInbox
	/// and the control, then asks UIManager for a component by the type name that matches the
	/// field's interface.
	/// </summary>
	public void HandleNullException()
	{if (m_Button_Delete == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Button_Delete------ is null. ");
			m_Button_Delete = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_DeleteAll == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Button_DeleteAll------ is null. ");
			m_Button_DeleteAll = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_ExtractAll == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Button_ExtractAll------ is null. ");
			m_Button_ExtractAll = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Extract == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Button_Extract------ is null. ");
			m_Button_Extract = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Reply == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Button_Reply------ is null. ");
			m_Button_Reply = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Button_Right------ is null. ");
			m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Button_Left------ is null. ");
			m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Group_Item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Group_Item------ is null. ");
			// Both list fields request XUIList and the group field requests XUIGroup. The
			// requested name must give an object that implements the field's interface, or the
			// cast leaves the field null.
			m_Group_Item = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_List_Mail == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : List_Mail------ is null. ");
			m_List_Mail = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_Group_Inbox == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Group_Inbox------ is null. ");
			m_Group_Inbox = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Label_Page------ is null. ");
			m_Label_Page = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Message == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Label_Message------ is null. ");
			m_Label_Message = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_SenderMessage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Label_SenderMessage------ is null. ");
			m_Label_SenderMessage = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_ThemeMessage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Label_ThemeMessage------ is null. ");
			m_Label_ThemeMessage = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_NoMail == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMailInbox : Label_NoMail------ is null. ");
			// If UIManager returns nothing for XUILabel, every label field handled here remains
			// null after this pass.
			m_Label_NoMail = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
	}
	#endregion
}
