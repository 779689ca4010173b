/*
 * Binds the chat-function panel's controls by hierarchy path when the panel initialises: a close
 * button at the panel root, nine buttons and one label under Group_TargetFunction, and two sprites
 * under Group_Title. Init runs the base setup, then resolves each control with FindUIObject and
 * logs a message for each one it cannot find. When the UI factory reports debug mode open, Init
 * then calls HandleNullException, which replaces every still-null field with a default control
 * from the factory. The fields are public, and the owning dialog reads them to wire its click
 * handlers.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

/// <summary>
/// Holds control references only and registers no handlers itself; the dialog reads these fields
/// after Init.
/// </summary>
public class DlgChatFunctionBehaviour : XUIPanel
{
    /// <summary>
    /// Each field is null until Init runs, and stays null after it if its control is missing and
    /// debug mode is off.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Add;
    public IXUIButton m_Button_Chat;
    public IXUIButton m_Button_PK;
    /// <summary>
    /// This label is looked up as a child of the PK button rather than as a direct child of
    /// Group_TargetFunction.
    /// </summary>
    public IXUILabel m_Label;
    public IXUIButton m_Button_See;
    public IXUIButton m_Button_Team;
    public IXUIButton m_Button_TeamInvite;
    public IXUIButton m_Button_SeePet;
    public IXUIButton m_Button_GuildInvite;
    public IXUIButton m_Button_Blacklist;
    public IXUISprite m_Sprite_Tip_BG;
    public IXUISprite m_Sprite_Tip;
    
    public override void Init()
    {
        // Base setup runs before any control lookup.
        base.Init();
        
        // The `as` cast gives null both when the path is missing and when the object found is not
        // a button. Either way the field stays null and the case is only logged here.
        m_Button_Close = (FindUIObject("Button_Close") as IXUIButton);
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");            
        }
            
        m_Button_Add = (FindUIObject("Group_TargetFunction/Button_Add") as IXUIButton);
        if (m_Button_Add == null)
        {
            Debug.Log("Button_Add is null!");            
        }
            
        m_Button_Chat = (FindUIObject("Group_TargetFunction/Button_Chat") as IXUIButton);
        if (m_Button_Chat == null)
        {
            Debug.Log("Button_Chat is null!");            
        }
            
        m_Button_PK = (FindUIObject("Group_TargetFunction/Button_PK") as IXUIButton);
        if (m_Button_PK == null)
        {
            Debug.Log("Button_PK is null!");            
        }
            
        // The path nests under Button_PK, so renaming or moving that button also breaks this
        // lookup.
        m_Label = (FindUIObject("Group_TargetFunction/Button_PK/Label") as IXUILabel);
        if (m_Label == null)
        {
            Debug.Log("Label is null!");            
        }
            
        m_Button_See = (FindUIObject("Group_TargetFunction/Button_See") as IXUIButton);
        if (m_Button_See == null)
        {
            Debug.Log("Button_See is null!");            
        }
            
        m_Button_Team = (FindUIObject("Group_TargetFunction/Button_Team") as IXUIButton);
        if (m_Button_Team == null)
        {
            Debug.Log("Button_Team is null!");            
        }
            
        m_Button_TeamInvite = (FindUIObject("Group_TargetFunction/Button_TeamInvite") as IXUIButton);
        if (m_Button_TeamInvite == null)
        {
            Debug.Log("Button_TeamInvite is null!");            
        }
            
        m_Button_SeePet = (FindUIObject("Group_TargetFunction/Button_SeePet") as IXUIButton);
        if (m_Button_SeePet == null)
        {
            Debug.Log("Button_SeePet is null!");            
        }
            
        m_Button_GuildInvite = (FindUIObject("Group_TargetFunction/Button_GuildInvite") as IXUIButton);
        if (m_Button_GuildInvite == null)
        {
            Debug.Log("Button_GuildInvite is null!");            
        }
            
        m_Button_Blacklist = (FindUIObject("Group_TargetFunction/Button_Blacklist") as IXUIButton);
        if (m_Button_Blacklist == null)
        {
            Debug.Log("Button_Blacklist is null!");            
        }
            
        // The two sprites sit under Group_Title, not Group_TargetFunction.
        m_Sprite_Tip_BG = (FindUIObject("Group_Title/Sprite_Tip_BG") as IXUISprite);
        if (m_Sprite_Tip_BG == null)
        {
            Debug.Log("Sprite_Tip_BG is null!");            
        }
            
        m_Sprite_Tip = (FindUIObject("Group_Title/Sprite_Tip") as IXUISprite);
        if (m_Sprite_Tip == null)
        {
            Debug.Log("Sprite_Tip is null!");            
        }
            
        
        // Fallback controls are substituted only in debug mode. Otherwise a missing control stays
        // null after Init, so callers that use the fields directly, such as RegisterEvent in
        // DlgChatFunction, need every control present.
        if (ServiceLocator<UIFactory>.Get().IsOpenDebug())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Checks each field in declaration order. For each one still null, it logs a warning naming
    /// the dialog and the control, then assigns a default control that the factory creates by type
    /// name. Fields already set are left alone, so a repeat call changes nothing once all are
    /// filled. The factory result is also cast with `as`, so a result of another type would leave
    /// the field null.
    /// </summary>
    public void HandleNullException()
    {    	
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Button_Close------ is null. ");
            // The type name passed matches the field's interface: XUIButton for every button
            // field.
            m_Button_Close = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Button_Add == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Button_Add------ is null. ");
            m_Button_Add = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Button_Chat == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Button_Chat------ is null. ");
            m_Button_Chat = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Button_PK == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Button_PK------ is null. ");
            m_Button_PK = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Label == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Label------ is null. ");
            // The fallback type follows the field's declared interface.
            m_Label = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUILabel") as IXUILabel;
        }
        
    	if (m_Button_See == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Button_See------ is null. ");
            m_Button_See = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Button_Team == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Button_Team------ is null. ");
            m_Button_Team = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Button_TeamInvite == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Button_TeamInvite------ is null. ");
            m_Button_TeamInvite = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Button_SeePet == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Button_SeePet------ is null. ");
            m_Button_SeePet = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Button_GuildInvite == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Button_GuildInvite------ is null. ");
            m_Button_GuildInvite = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Button_Blacklist == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Button_Blacklist------ is null. ");
            m_Button_Blacklist = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Sprite_Tip_BG == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Sprite_Tip_BG------ is null. ");
            // Sprite fields get an XUISprite default.
            m_Sprite_Tip_BG = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUISprite") as IXUISprite;
        }
        
    	if (m_Sprite_Tip == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatFunction : Sprite_Tip------ is null. ");
            m_Sprite_Tip = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUISprite") as IXUISprite;
        }
        
    }
}
