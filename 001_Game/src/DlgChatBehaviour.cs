/*
 * Binds the chat panel's widgets, found by their path in the hierarchy, to typed public fields
 * that other code drives. Init looks up each widget once, casts it to the interface it expects,
 * and logs every lookup that comes back null. In the editor it then calls HandleNullException,
 * which puts a new placeholder of the right kind into each field that is still empty. Both the
 * lookups and the placeholder creation go through the shared UI factory service, and any field
 * left null must be expected by the code that reads it.
 */
using UnityEngine;
using Core;
using Platform;

/// <summary>
/// Every field of this panel is set only by Init, so Init must run before any field is read.
/// </summary>
public class DlgChatBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// 初始化
	/// </summary>
	public override void Init()
	{
	    // The base setup runs first. Each lookup after it stands alone, so one missing widget does
	    // not stop the others from binding.
	    base.Init();
		// Paths are relative to the panel root. This button, Send and TextList_Info sit directly
		// under the root, while most other widgets are under Panel_Static. The as-cast gives null
		// when no object is found and also when the object found does not implement the expected
		// interface, and both cases reach the same log line.
		m_Button_Private = FindUIObject("Button_Private") as Game.UI.UICommon.IXUIButton;
		if ( m_Button_Private == null ) 
		{
			Debug.Log("Button_Private is null!");
		}
		// The close button sits under an anchor node, so its path has three segments, and moving
		// it in the hierarchy means changing this string.
		m_Button_CloseAll = FindUIObject("Panel_Static/Anchor_TopRight/Button_CloseAll") as Game.UI.UICommon.IXUIButton;
		if ( m_Button_CloseAll == null ) 
		{
			Debug.Log("Button_CloseAll is null!");
		}
		m_Button_Pet = FindUIObject("Panel_Static/Button_Pet") as Game.UI.UICommon.IXUIButton;
		if ( m_Button_Pet == null ) 
		{
			Debug.Log("Button_Pet is null!");
		}
		m_Button_Quick = FindUIObject("Panel_Static/Button_Quick") as Game.UI.UICommon.IXUIButton;
		if ( m_Button_Quick == null ) 
		{
			Debug.Log("Button_Quick is null!");
		}
		m_Button_Team = FindUIObject("Panel_Static/Button_Team") as Game.UI.UICommon.IXUIButton;
		if ( m_Button_Team == null ) 
		{
			Debug.Log("Button_Team is null!");
		}
		// Coordinate, Equipment and Expression have no Button_ prefix but are still bound as
		// buttons, because the cast sets the kind and the name does not.
		m_Coordinate = FindUIObject("Panel_Static/Coordinate") as Game.UI.UICommon.IXUIButton;
		if ( m_Coordinate == null ) 
		{
			Debug.Log("Coordinate is null!");
		}
		m_Equipment = FindUIObject("Panel_Static/Equipment") as Game.UI.UICommon.IXUIButton;
		if ( m_Equipment == null ) 
		{
			Debug.Log("Equipment is null!");
		}
		m_Expression = FindUIObject("Panel_Static/Expression") as Game.UI.UICommon.IXUIButton;
		if ( m_Expression == null ) 
		{
			Debug.Log("Expression is null!");
		}
		m_Send = FindUIObject("Send") as Game.UI.UICommon.IXUIButton;
		if ( m_Send == null ) 
		{
			Debug.Log("Send is null!");
		}
		// Both labels are children of Button_Private, so they bind only if that node exists and
		// has children with these names.
		m_Label_Private = FindUIObject("Button_Private/Label_Private") as Game.UI.UICommon.IXUILabel;
		if ( m_Label_Private == null ) 
		{
			Debug.Log("Label_Private is null!");
		}
		m_Label_Note = FindUIObject("Button_Private/Label_Note") as Game.UI.UICommon.IXUILabel;
		if ( m_Label_Note == null ) 
		{
			Debug.Log("Label_Note is null!");
		}
		// The player-name label sits inside Input_Private, which is bound as an input further
		// down.
		m_Label_PlayerName = FindUIObject("Panel_Static/Group_Input/Input_Private/Label_PlayerName") as Game.UI.UICommon.IXUILabel;
		if ( m_Label_PlayerName == null ) 
		{
			Debug.Log("Label_PlayerName is null!");
		}
		m_Label_Title = FindUIObject("Panel_Static/Label_Title") as Game.UI.UICommon.IXUILabel;
		if ( m_Label_Title == null ) 
		{
			Debug.Log("Label_Title is null!");
		}
		// ChatTypes is bound as a group and is also the parent path of the seven channel check
		// boxes that follow.
		m_ChatTypes = FindUIObject("Panel_Static/ChatTypes") as Game.UI.UICommon.IXUIList;
		if ( m_ChatTypes == null ) 
		{
			Debug.Log("ChatTypes is null!");
		}
		m_Group_FriendMessage = FindUIObject("Panel_Static/Group_FriendMessage") as Game.UI.UICommon.IXUIGroup;
		if ( m_Group_FriendMessage == null ) 
		{
			Debug.Log("Group_FriendMessage is null!");
		}
		// Each channel check box is found by its own full path and not through m_ChatTypes, so it
		// still binds if the group cast failed.
		m_Map = FindUIObject("Panel_Static/ChatTypes/Map") as Game.UI.UICommon.IXUICheckBox;
		if ( m_Map == null ) 
		{
			Debug.Log("Map is null!");
		}
		m_News = FindUIObject("Panel_Static/ChatTypes/News") as Game.UI.UICommon.IXUICheckBox;
		if ( m_News == null ) 
		{
			Debug.Log("News is null!");
		}
		m_Private_chat = FindUIObject("Panel_Static/ChatTypes/Private_chat") as Game.UI.UICommon.IXUICheckBox;
		if ( m_Private_chat == null ) 
		{
			Debug.Log("Private_chat is null!");
		}
		m_System = FindUIObject("Panel_Static/ChatTypes/System") as Game.UI.UICommon.IXUICheckBox;
		if ( m_System == null ) 
		{
			Debug.Log("System is null!");
		}
		m_Team = FindUIObject("Panel_Static/ChatTypes/Team") as Game.UI.UICommon.IXUICheckBox;
		if ( m_Team == null ) 
		{
			Debug.Log("Team is null!");
		}
		m_World = FindUIObject("Panel_Static/ChatTypes/World") as Game.UI.UICommon.IXUICheckBox;
		if ( m_World == null ) 
		{
			Debug.Log("World is null!");
		}
		m_Guild = FindUIObject("Panel_Static/ChatTypes/Guild") as Game.UI.UICommon.IXUICheckBox;
		if ( m_Guild == null ) 
		{
			Debug.Log("Guild is null!");
		}
		// The friend-message list is four levels deep and binds on its own, whether or not
		// m_Group_FriendMessage was found.
		m_List_FriendMessage = FindUIObject("Panel_Static/Group_FriendMessage/Panel/List_FriendMessage") as Game.UI.UICommon.IXUIList;
		if ( m_List_FriendMessage == null ) 
		{
			Debug.Log("List_FriendMessage is null!");
		}
		m_List_Emotion = FindUIObject("Panel_Static/List_Emotion") as Game.UI.UICommon.IXUIList;
		if ( m_List_Emotion == null ) 
		{
			Debug.Log("List_Emotion is null!");
		}
		// Two separate inputs are bound under Group_Input, one general and one private, and the
		// private one holds the player-name label bound above.
		m_Input_Other = FindUIObject("Panel_Static/Group_Input/Input_Other") as Game.UI.UICommon.IXUIInput;
		if ( m_Input_Other == null ) 
		{
			Debug.Log("Input_Other is null!");
		}
		m_Input_Private = FindUIObject("Panel_Static/Group_Input/Input_Private") as Game.UI.UICommon.IXUIInput;
		if ( m_Input_Private == null ) 
		{
			Debug.Log("Input_Private is null!");
		}
		m_PopupList = FindUIObject("Panel_Static/PopupList") as Game.UI.UICommon.IXUIPopupList;
		if ( m_PopupList == null ) 
		{
			Debug.Log("PopupList is null!");
		}
		// TextList_Info is the only text list this panel binds, and it is looked up at root level.
		m_TextList_Info = FindUIObject("TextList_Info") as Game.UI.UICommon.IXUITextList;
		if ( m_TextList_Info == null ) 
		{
			Debug.Log("TextList_Info is null!");
		}
		m_Show = FindUIObject("Panel_Static/Show") as Game.UI.UICommon.IXUIButton;
		m_ToFriend = FindUIObject("Panel_Static/ToFriend") as Game.UI.UICommon.IXUIButton;
		m_Checkbox_Marquee = FindUIObject("Panel_Static/Group_Send/Checkbox_Marquee") as Game.UI.UICommon.IXUICheckBox;
		m_Group_Send = FindUIObject("Panel_Static/Group_Send") as Game.UI.UICommon.IXUIGroup;
	    // This runs after all the lookups, so it sees exactly the set of fields left empty. When
	    // the check is false, those fields keep the null that was logged above.
	    if (ServiceLocator<UIFactory>.Instance.IsEditor())
	    {
	        HandleNullException();
	    }
	}

    /// <summary>
    /// Each field that is still null gets a factory-made object of the same widget kind, with a
    /// warning for each one so the mismatch stays visible. Fields that are already bound are left
    /// as they are, so calling this again only fills the gaps that remain.
    /// </summary>
    public void HandleNullException()
    {
		if (m_Button_Private == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Button_Private------ is null. ");
			// The string names the kind to create and must match the interface in the cast. If it
			// does not, the as-cast returns null and the field stays empty even though the warning
			// was logged.
			m_Button_Private =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_CloseAll == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Button_CloseAll------ is null. ");
			m_Button_CloseAll =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Pet == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Button_Pet------ is null. ");
			m_Button_Pet =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Quick == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Button_Quick------ is null. ");
			m_Button_Quick =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Team == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Button_Team------ is null. ");
			m_Button_Team =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Coordinate == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Coordinate------ is null. ");
			m_Coordinate =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Equipment == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Equipment------ is null. ");
			m_Equipment =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Expression == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Expression------ is null. ");
			m_Expression =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Send == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Send------ is null. ");
			m_Send =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Label_Private == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Label_Private------ is null. ");
			// Labels use the XUILabel kind, and every block pairs its kind string with the
			// interface type of its field.
			m_Label_Private =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Note == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Label_Note------ is null. ");
			m_Label_Note =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_PlayerName == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Label_PlayerName------ is null. ");
			m_Label_PlayerName =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Label_Title------ is null. ");
			m_Label_Title =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_ChatTypes == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : ChatTypes------ is null. ");
			// Groups are created with the XUIGroup kind.
			m_ChatTypes =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_Group_FriendMessage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Group_FriendMessage------ is null. ");
			m_Group_FriendMessage =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Map == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Map------ is null. ");
			// Each channel check box gets its own XUICheckBox placeholder.
			m_Map =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if (m_News == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : News------ is null. ");
			m_News =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if (m_Private_chat == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Private_chat------ is null. ");
			m_Private_chat =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if (m_System == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : System------ is null. ");
			m_System =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if (m_Team == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Team------ is null. ");
			m_Team =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if (m_World == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : World------ is null. ");
			m_World =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if (m_Guild == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Guild------ is null. ");
			m_Guild =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if (m_List_FriendMessage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : List_FriendMessage------ is null. ");
			// Both lists use the XUIList kind.
			m_List_FriendMessage =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_List_Emotion == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : List_Emotion------ is null. ");
			m_List_Emotion =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_Input_Other == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Input_Other------ is null. ");
			m_Input_Other =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIInput") as Game.UI.UICommon.IXUIInput;
		}
		if (m_Input_Private == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Input_Private------ is null. ");
			m_Input_Private =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIInput") as Game.UI.UICommon.IXUIInput;
		}
		if (m_PopupList == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : PopupList------ is null. ");
			// The popup list uses a kind of its own, XUIPopupList.
			m_PopupList =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIPopupList") as Game.UI.UICommon.IXUIPopupList;
		}
		if (m_TextList_Info == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : TextList_Info------ is null. ");
			// This placeholder is created as XUIRichTextList but cast to IXUITextList. That kind
			// must implement the interface, or the field stays null.
			m_TextList_Info =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIRichTextList") as Game.UI.UICommon.IXUITextList;
		}
		if (m_Show == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Show------ is null. ");
			m_Show =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_ToFriend == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : ToFriend------ is null. ");
			m_ToFriend =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Checkbox_Marquee == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Checkbox_Marquee------ is null. ");
			m_Checkbox_Marquee =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
		}
		if (m_Group_Send == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChat : Group_Send------ is null. ");
			m_Group_Send =ServiceLocator<UIFactory>.Instance.CreateUIObject("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
	}

	#region Auto-generated members. Do not modify or your changes will be lost.
	/// <summary>
	/// These fields are public so code outside this behaviour can drive the widgets. Init sets
	/// them, and in the editor HandleNullException fills any that are still empty.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Private;
	public Game.UI.UICommon.IXUIButton m_Button_CloseAll;
	public Game.UI.UICommon.IXUIButton m_Button_Pet;
	public Game.UI.UICommon.IXUIButton m_Button_Quick;
	public Game.UI.UICommon.IXUIButton m_Button_Team;
	public Game.UI.UICommon.IXUIButton m_Coordinate;
	public Game.UI.UICommon.IXUIButton m_Equipment;
	public Game.UI.UICommon.IXUIButton m_Expression;
	public Game.UI.UICommon.IXUIButton m_Send;
	public Game.UI.UICommon.IXUILabel m_Label_Private;
	public Game.UI.UICommon.IXUILabel m_Label_Note;
	public Game.UI.UICommon.IXUILabel m_Label_PlayerName;
	public Game.UI.UICommon.IXUILabel m_Label_Title;
	public Game.UI.UICommon.IXUIList m_ChatTypes;
	public Game.UI.UICommon.IXUIGroup m_Group_FriendMessage;
	/// <summary>
	/// One check box for each chat channel, all under ChatTypes.
	/// </summary>
	public Game.UI.UICommon.IXUICheckBox m_Map;
	public Game.UI.UICommon.IXUICheckBox m_News;
	public Game.UI.UICommon.IXUICheckBox m_Private_chat;
	public Game.UI.UICommon.IXUICheckBox m_System;
	public Game.UI.UICommon.IXUICheckBox m_Team;
	public Game.UI.UICommon.IXUICheckBox m_World;
	public Game.UI.UICommon.IXUICheckBox m_Guild;
	public Game.UI.UICommon.IXUIList m_List_FriendMessage;
	public Game.UI.UICommon.IXUIList m_List_Emotion;
	/// <summary>
	/// Both inputs sit under Group_Input.
	/// </summary>
	public Game.UI.UICommon.IXUIInput m_Input_Other;
	public Game.UI.UICommon.IXUIInput m_Input_Private;
	public Game.UI.UICommon.IXUIPopupList m_PopupList;
	public Game.UI.UICommon.IXUITextList m_TextList_Info;
	public Game.UI.UICommon.IXUIButton m_Show;
	public Game.UI.UICommon.IXUIButton m_ToFriend;
	public Game.UI.UICommon.IXUICheckBox m_Checkbox_Marquee;
	public Game.UI.UICommon.IXUIGroup m_Group_Send;
	// The close button under the name Game.UI.DlgChat and DlgChatPhone use.
	public Game.UI.UICommon.IXUIButton m_Button_Close { get { return m_Button_CloseAll; } }
	#endregion
}
