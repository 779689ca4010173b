/*
 * Binds the action popup's buttons, its label and its title sprites by path when the panel
 * initialises. Each lookup that returns null is logged. Then, if the UI factory's IsProtectionEnabled() check
 * returns true, HandleNullException fills every still-null field with a factory-built object.
 * DlgTargetFunction later registers click handlers on nine of these buttons, so Init and, where
 * needed, the fallback pass must both finish before that.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Core;
using Platform;

/// <summary>
/// Holds the public fields that DlgTargetFunction reaches through base.GetBehaviour(), so renaming a
/// field here means changing RegisterEvent as well.
/// </summary>
public class DlgTargetFunctionBehaviour : XUIPanel 
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Add;
    public IXUIButton m_Button_Chat;
    public IXUIButton m_Button_PK;
    public IXUILabel m_Label;
    public IXUIButton m_Button_See;
    public IXUIButton m_Button_Team;
    public IXUIButton m_Button_TeamInvite;
    public IXUIButton m_Button_SeePet;
    public IXUIButton m_Button_GuildInvite;
    public IXUISprite m_Sprite_Tip_BG;
    public IXUISprite m_Sprite_Tip;

    /// <summary>
    /// Calls base.Init first, then looks up each control. The action buttons live under
    /// Group_TargetFunction, and the title sprites under Group_Title. Results are cast with as, so
    /// an object of the wrong type also yields null and the same log line.
    /// </summary>
    public override void  Init ()
    {
        base.Init();
        m_Button_Close = FindUIObject( "Button_Close" ) as IXUIButton;
        if ( m_Button_Close == null )
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        m_Button_Add = FindUIObject( "Group_TargetFunction/Button_Add" ) as IXUIButton;
        if ( m_Button_Add == null )
        {
            UnityEngine.Debug.Log("Button_Add is null!");
        }
        m_Button_Chat = FindUIObject( "Group_TargetFunction/Button_Chat" ) as IXUIButton;
        if ( m_Button_Chat == null )
        {
            UnityEngine.Debug.Log("Button_Chat is null!");
        }
        m_Button_PK = FindUIObject( "Group_TargetFunction/Button_PK" ) as IXUIButton;
        if ( m_Button_PK == null )
        {
            UnityEngine.Debug.Log("Button_PK is null!");
        }
        // This label lives inside Button_PK.
        m_Label = FindUIObject( "Group_TargetFunction/Button_PK/Label" ) as IXUILabel;
        if ( m_Label == null )
        {
            UnityEngine.Debug.Log("Label is null!");
        }
        m_Button_See = FindUIObject( "Group_TargetFunction/Button_See" ) as IXUIButton;
        if ( m_Button_See == null )
        {
            UnityEngine.Debug.Log("Button_See is null!");
        }
        m_Button_Team = FindUIObject( "Group_TargetFunction/Button_Team" ) as IXUIButton;
        if ( m_Button_Team == null )
        {
            UnityEngine.Debug.Log("Button_Team is null!");
        }
        m_Button_TeamInvite = FindUIObject( "Group_TargetFunction/Button_TeamInvite" ) as IXUIButton;
        if ( m_Button_TeamInvite == null )
        {
            UnityEngine.Debug.Log("Button_TeamInvite is null!");
        }
        m_Button_SeePet = FindUIObject( "Group_TargetFunction/Button_SeePet" ) as IXUIButton;
        if ( m_Button_SeePet == null )
        {
            UnityEngine.Debug.Log("Button_SeePet is null!");
        }
        m_Button_GuildInvite = FindUIObject( "Group_TargetFunction/Button_GuildInvite" ) as IXUIButton;
        if ( m_Button_GuildInvite == null )
        {
            UnityEngine.Debug.Log("Button_GuildInvite is null!");
        }
        // The tip background and tip sprite are siblings under Group_Title. Both are cast to
        // IXUISprite.
        m_Sprite_Tip_BG = FindUIObject( "Group_Title/Sprite_Tip_BG" ) as IXUISprite;
        if ( m_Sprite_Tip_BG == null )
        {
            UnityEngine.Debug.Log("Sprite_Tip_BG is null!");
        }
        m_Sprite_Tip = FindUIObject( "Group_Title/Sprite_Tip" ) as IXUISprite;
        if ( m_Sprite_Tip == null )
        {
            UnityEngine.Debug.Log("Sprite_Tip is null!");
        }

        // When this check returns false, fields whose lookup failed stay null. A null button would
        // then throw when RegisterEvent registers its handler.
        if( ServiceLocator<UIFactory>.Instance().IsProtectionEnabled())
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Walks the fields in declaration order and replaces only the null ones. Running it twice has
    /// the same effect as running it once.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Button_Close------ is null. ");
        	m_Button_Close = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Add == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Button_Add------ is null. ");
        	m_Button_Add = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Chat == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Button_Chat------ is null. ");
        	m_Button_Chat = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_PK == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Button_PK------ is null. ");
        	m_Button_PK = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Label == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Label------ is null. ");
        	// The requested name must match the field's interface, or the as cast leaves the field null.
        	m_Label = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Button_See == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Button_See------ is null. ");
        	m_Button_See = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Team == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Button_Team------ is null. ");
        	m_Button_Team = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_TeamInvite == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Button_TeamInvite------ is null. ");
        	m_Button_TeamInvite = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_SeePet == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Button_SeePet------ is null. ");
        	m_Button_SeePet = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_GuildInvite == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Button_GuildInvite------ is null. ");
        	m_Button_GuildInvite = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Sprite_Tip_BG == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Sprite_Tip_BG------ is null. ");
        	// The two sprite fields are requested as XUISprite.
        	m_Sprite_Tip_BG = ServiceLocator<UIFactory>.Instance().CreateComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_Tip == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgTargetFunction : Sprite_Tip------ is null. ");
        	m_Sprite_Tip = ServiceLocator<UIFactory>.Instance().CreateComponent("XUISprite") as IXUISprite;
        }
        
    }
}
