/*
 * Looks up sixteen widgets of a help dialog by path when the panel initializes, and stores each in
 * a public field typed to the widget interface it is expected to be. Init fills every field and
 * logs each one that came back null. Then, only if the UIFactory service reports that null
 * handling is on, it calls HandleNullException. That second pass fills each still-null field with
 * a new object built by the factory from a type name, and warns about each one. The fields are
 * state shared by both methods and by any code that drives the dialog.
 */
using UnityEngine;
using Core;
using Platform;

public class DlgNoviceHelpBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// Each field below is assigned in Init from the path of the same name. A null after Init means
	/// the lookup failed, unless HandleNullException replaced it.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Group_Teaching;
	public Game.UI.UICommon.IXUIGroup m_Group_4;
	public Game.UI.UICommon.IXUIGroup m_Group_4Move;
	public Game.UI.UICommon.IXUIGroup m_Group_Arrow;
	public Game.UI.UICommon.IXUIGroup m_Group_Picture;
	public Game.UI.UICommon.IXUIButton m_Button_Ok5;
	public Game.UI.UICommon.IXUIButton m_Button_Close4;
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUILabel m_Label_Help5;
	public Game.UI.UICommon.IXUILabel m_Label_Text4;
	public Game.UI.UICommon.IXUILabel m_Label_Title;
	public Game.UI.UICommon.IXUILabel m_Label;
	public Game.UI.UICommon.IXUISprite m_Sprite_BG4;
	public Game.UI.UICommon.IXUISprite m_Sprite_Frame;
	public Game.UI.UICommon.IXUIList m_List_Arrow;
	public Game.UI.UICommon.IXUIPicture m_Texture;
	/// <summary>
	/// base.Init runs first, then one lookup per field. A missing parent such as Group_4 does not
	/// skip the later lookups under it, because each makes its own call and writes its own log
	/// line.
	/// </summary>
	public override void Init()
	{
		base.Init();
		// The as cast gives null both when nothing is found and when the found object does not
		// implement IXUIGroup, so this log line cannot tell the two cases apart.
		m_Group_Teaching = FindUIObject( "Group_Teaching" ) as Game.UI.UICommon.IXUIGroup;
		if( m_Group_Teaching == null )
		{
			Debug.Log( "Group_Teaching is null!" );
		}
		m_Group_4 = FindUIObject( "Group_4" ) as Game.UI.UICommon.IXUIGroup;
		if( m_Group_4 == null )
		{
			Debug.Log( "Group_4 is null!" );
		}
		// Slash-separated paths reach nested widgets; this one names Group_4Move under Group_4.
		m_Group_4Move = FindUIObject( "Group_4/Group_4Move" ) as Game.UI.UICommon.IXUIGroup;
		if( m_Group_4Move == null )
		{
			Debug.Log( "Group_4Move is null!" );
		}
		m_Group_Arrow = FindUIObject( "Group_Arrow" ) as Game.UI.UICommon.IXUIGroup;
		if( m_Group_Arrow == null )
		{
			Debug.Log( "Group_Arrow is null!" );
		}
		m_Group_Picture = FindUIObject( "Group_Picture" ) as Game.UI.UICommon.IXUIGroup;
		if( m_Group_Picture == null )
		{
			Debug.Log( "Group_Picture is null!" );
		}
		m_Button_Ok5 = FindUIObject( "Group_Teaching/Button_Ok5" ) as Game.UI.UICommon.IXUIButton;
		if( m_Button_Ok5 == null )
		{
			Debug.Log( "Button_Ok5 is null!" );
		}
		m_Button_Close4 = FindUIObject( "Group_4/Group_4Move/Group_Scale/Button_Close4" ) as Game.UI.UICommon.IXUIButton;
		if( m_Button_Close4 == null )
		{
			Debug.Log( "Button_Close4 is null!" );
		}
		m_Button_Close = FindUIObject( "Group_Picture/Button_Close" ) as Game.UI.UICommon.IXUIButton;
		if( m_Button_Close == null )
		{
			Debug.Log( "Button_Close is null!" );
		}
		m_Label_Help5 = FindUIObject( "Group_Teaching/Label_Help5" ) as Game.UI.UICommon.IXUILabel;
		if( m_Label_Help5 == null )
		{
			Debug.Log( "Label_Help5 is null!" );
		}
		m_Label_Text4 = FindUIObject( "Group_4/Group_4Move/Group_Scale/Label_Text4" ) as Game.UI.UICommon.IXUILabel;
		if( m_Label_Text4 == null )
		{
			Debug.Log( "Label_Text4 is null!" );
		}
		m_Label_Title = FindUIObject( "Group_4/Group_4Move/Group_Scale/Label_Title" ) as Game.UI.UICommon.IXUILabel;
		if( m_Label_Title == null )
		{
			Debug.Log( "Label_Title is null!" );
		}
		m_Label = FindUIObject( "Group_Picture/Label" ) as Game.UI.UICommon.IXUILabel;
		if( m_Label == null )
		{
			Debug.Log( "Label is null!" );
		}
		m_Sprite_BG4 = FindUIObject( "Group_4/Group_4Move/Group_Scale/Sprite_BG4" ) as Game.UI.UICommon.IXUISprite;
		if( m_Sprite_BG4 == null )
		{
			Debug.Log( "Sprite_BG4 is null!" );
		}
		m_Sprite_Frame = FindUIObject( "Sprite_Frame" ) as Game.UI.UICommon.IXUISprite;
		if( m_Sprite_Frame == null )
		{
			Debug.Log( "Sprite_Frame is null!" );
		}
		m_List_Arrow = FindUIObject( "Group_Arrow/List_Arrow" ) as Game.UI.UICommon.IXUIList;
		if( m_List_Arrow == null )
		{
			Debug.Log( "List_Arrow is null!" );
		}
		m_Texture = FindUIObject( "Group_Picture/Texture" ) as Game.UI.UICommon.IXUIPicture;
		if( m_Texture == null )
		{
			Debug.Log( "Texture is null!" );
		}
		// This call must come after every lookup, because the fallback only fills fields that are
		// still null. When the factory answers false, missing widgets stay null, and only the
		// Debug.Log lines above record them.
		if( ServiceLocator<UIFactory>.Get().ShouldHandleNullException() )
		{
			HandleNullException();
		}
	}
	/// <summary>
	/// Checks fields in the same order as Init and replaces only nulls. Calling it again therefore
	/// leaves objects that are already set untouched. Each replacement is a new object from
	/// GetUIObject, chosen by a type name that matches the field's interface, not a widget from the
	/// dialog's layout.
	/// </summary>
	public void HandleNullException()
	{
		if( m_Group_Teaching == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Group_Teaching------ is null. " );
			// The factory result is cast with as again, so if it is not an IXUIGroup the field is
			// still null after the warning.
			m_Group_Teaching = ServiceLocator<UIFactory>.Get().GetUIObject( "XUIGroup" ) as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Group_4 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Group_4------ is null. " );
			m_Group_4 = ServiceLocator<UIFactory>.Get().GetUIObject( "XUIGroup" ) as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Group_4Move == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Group_4Move------ is null. " );
			m_Group_4Move = ServiceLocator<UIFactory>.Get().GetUIObject( "XUIGroup" ) as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Group_Arrow == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Group_Arrow------ is null. " );
			m_Group_Arrow = ServiceLocator<UIFactory>.Get().GetUIObject( "XUIGroup" ) as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Group_Picture == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Group_Picture------ is null. " );
			m_Group_Picture = ServiceLocator<UIFactory>.Get().GetUIObject( "XUIGroup" ) as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Button_Ok5 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Button_Ok5------ is null. " );
			// The type name passed to GetUIObject must match the interface in the cast, or the
			// cast gives null.
			m_Button_Ok5 = ServiceLocator<UIFactory>.Get().GetUIObject( "XUIButton" ) as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_Close4 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Button_Close4------ is null. " );
			m_Button_Close4 = ServiceLocator<UIFactory>.Get().GetUIObject( "XUIButton" ) as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_Close == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Button_Close------ is null. " );
			m_Button_Close = ServiceLocator<UIFactory>.Get().GetUIObject( "XUIButton" ) as Game.UI.UICommon.IXUIButton;
		}
		if( m_Label_Help5 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Label_Help5------ is null. " );
			m_Label_Help5 = ServiceLocator<UIFactory>.Get().GetUIObject( "XUILabel" ) as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_Text4 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Label_Text4------ is null. " );
			m_Label_Text4 = ServiceLocator<UIFactory>.Get().GetUIObject( "XUILabel" ) as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_Title == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Label_Title------ is null. " );
			m_Label_Title = ServiceLocator<UIFactory>.Get().GetUIObject( "XUILabel" ) as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Label------ is null. " );
			m_Label = ServiceLocator<UIFactory>.Get().GetUIObject( "XUILabel" ) as Game.UI.UICommon.IXUILabel;
		}
		if( m_Sprite_BG4 == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Sprite_BG4------ is null. " );
			m_Sprite_BG4 = ServiceLocator<UIFactory>.Get().GetUIObject( "XUISprite" ) as Game.UI.UICommon.IXUISprite;
		}
		if( m_Sprite_Frame == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Sprite_Frame------ is null. " );
			m_Sprite_Frame = ServiceLocator<UIFactory>.Get().GetUIObject( "XUISprite" ) as Game.UI.UICommon.IXUISprite;
		}
		if( m_List_Arrow == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : List_Arrow------ is null. " );
			// List_Arrow and Texture are the only fields of their kinds, so changing either
			// interface means changing both the type name here and the cast.
			m_List_Arrow = ServiceLocator<UIFactory>.Get().GetUIObject( "XUIList" ) as Game.UI.UICommon.IXUIList;
		}
		if( m_Texture == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgNoviceHelp : Texture------ is null. " );
			// This is the last step, so any field still null here stays null for callers.
			m_Texture = ServiceLocator<UIFactory>.Get().GetUIObject( "XUIPicture" ) as Game.UI.UICommon.IXUIPicture;
		}
	}
}
