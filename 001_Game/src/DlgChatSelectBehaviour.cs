/*
 * Binds the chat target menu to its layout: eleven action buttons, three labels nested inside
 * buttons, a target-name label, and four background sprites under a common Sprite_Tip parent. Init
 * looks each one up by its path, casts it to the expected widget interface and logs a plain
 * message for each one that is missing. When UIManager's protection flag is on,
 * HandleNullException then runs over the same fields in the same order. It logs a warning naming
 * this dialog and the widget, and assigns a component UIManager returns for the type name. Code
 * that uses these public fields reads whatever Init left in them.
 */
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

/// <summary>
/// Holds only widget references; it has no behaviour beyond finding them once in Init.
/// </summary>
public class DlgChatSelectBehaviour : XUIPanel
{
    /// <summary>
    /// Found by its top-level name; renaming the object in the layout leaves this null until the
    /// fallback runs.
    /// </summary>
    public IXUIButton m_Button_Close;
    /// <summary>
    /// Each action button below is found by an exact child name under the panel root, and the names
    /// must match the layout one for one.
    /// </summary>
    public IXUIButton m_Button_Shutup;
    public IXUIButton m_Button_Official;
    public IXUIButton m_Button_See;
    public IXUIButton m_Button_GuildMaster;
    public IXUIButton m_Button_Blacklist;
    public IXUIButton m_Button_Chat;
    public IXUIButton m_Button_AddFriend;
    public IXUIButton m_Button_GuildInvite;
    public IXUIButton m_Button_TeamInvite;
    public IXUIButton m_Button_SeePet;
    /// <summary>
    /// The labels are found by paths through their parent buttons, so moving a label out of its
    /// button breaks the lookup even if the button itself is found.
    /// </summary>
    public IXUILabel m_Label_Shutup;
    public IXUILabel m_Label_Official;
    public IXUILabel m_Label_AddFriend;
    /// <summary>
    /// Sits directly under the panel root, not inside any button.
    /// </summary>
    public IXUILabel m_Label_TargetName;
    /// <summary>
    /// The four sprites share the Sprite_Tip parent in their paths; renaming that parent makes all
    /// four lookups fail together.
    /// </summary>
    public IXUISprite m_Sprite_Tip_BG;
    public IXUISprite m_Sprite_Tip_BG2;
    public IXUISprite m_Sprite_Tip_BG3;
    public IXUISprite m_Sprite_Tip_BG4;
    /// <summary>
    /// Every lookup uses an as cast, so a missing object and an object of the wrong widget type
    /// both leave the field null and produce the same log line; Init keeps going after each
    /// failure.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // Lookups run in the same order as the field declarations and as the fallback checks,
        // which keeps the log output easy to match against HandleNullException.
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if(m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Shutup = FindUIObject("Button_Shutup") as IXUIButton;
        if(m_Button_Shutup == null)
        {
            Debug.Log("Button_Shutup is null!");
        }
        m_Button_Official = FindUIObject("Button_Official") as IXUIButton;
        if(m_Button_Official == null)
        {
            Debug.Log("Button_Official is null!");
        }
        m_Button_See = FindUIObject("Button_See") as IXUIButton;
        if(m_Button_See == null)
        {
            Debug.Log("Button_See is null!");
        }
        m_Button_GuildMaster = FindUIObject("Button_GuildMaster") as IXUIButton;
        if(m_Button_GuildMaster == null)
        {
            Debug.Log("Button_GuildMaster is null!");
        }
        m_Button_Blacklist = FindUIObject("Button_Blacklist") as IXUIButton;
        if(m_Button_Blacklist == null)
        {
            Debug.Log("Button_Blacklist is null!");
        }
        // The Chat button is looked up like the others; nothing in this class ties it to the chat
        // window.
        m_Button_Chat = FindUIObject("Button_Chat") as IXUIButton;
        if(m_Button_Chat == null)
        {
            Debug.Log("Button_Chat is null!");
        }
        m_Button_AddFriend = FindUIObject("Button_AddFriend") as IXUIButton;
        if(m_Button_AddFriend == null)
        {
            Debug.Log("Button_AddFriend is null!");
        }
        m_Button_GuildInvite = FindUIObject("Button_GuildInvite") as IXUIButton;
        if(m_Button_GuildInvite == null)
        {
            Debug.Log("Button_GuildInvite is null!");
        }
        m_Button_TeamInvite = FindUIObject("Button_TeamInvite") as IXUIButton;
        if(m_Button_TeamInvite == null)
        {
            Debug.Log("Button_TeamInvite is null!");
        }
        m_Button_SeePet = FindUIObject("Button_SeePet") as IXUIButton;
        if(m_Button_SeePet == null)
        {
            Debug.Log("Button_SeePet is null!");
        }
        // The full parent path is needed here; a bare Label_Shutup name would not match this
        // nested lookup.
        m_Label_Shutup = FindUIObject("Button_Shutup/Label_Shutup") as IXUILabel;
        if(m_Label_Shutup == null)
        {
            Debug.Log("Label_Shutup is null!");
        }
        m_Label_Official = FindUIObject("Button_Official/Label_Official") as IXUILabel;
        if(m_Label_Official == null)
        {
            Debug.Log("Label_Official is null!");
        }
        m_Label_AddFriend = FindUIObject("Button_AddFriend/Label_AddFriend") as IXUILabel;
        if(m_Label_AddFriend == null)
        {
            Debug.Log("Label_AddFriend is null!");
        }
        m_Label_TargetName = FindUIObject("Label_TargetName") as IXUILabel;
        if(m_Label_TargetName == null)
        {
            Debug.Log("Label_TargetName is null!");
        }
        // Sprite paths go one level deeper than the buttons, through Sprite_Tip.
        m_Sprite_Tip_BG = FindUIObject("Sprite_Tip/Sprite_Tip_BG") as IXUISprite;
        if(m_Sprite_Tip_BG == null)
        {
            Debug.Log("Sprite_Tip_BG is null!");
        }
        m_Sprite_Tip_BG2 = FindUIObject("Sprite_Tip/Sprite_Tip_BG2") as IXUISprite;
        if(m_Sprite_Tip_BG2 == null)
        {
            Debug.Log("Sprite_Tip_BG2 is null!");
        }
        m_Sprite_Tip_BG3 = FindUIObject("Sprite_Tip/Sprite_Tip_BG3") as IXUISprite;
        if(m_Sprite_Tip_BG3 == null)
        {
            Debug.Log("Sprite_Tip_BG3 is null!");
        }
        m_Sprite_Tip_BG4 = FindUIObject("Sprite_Tip/Sprite_Tip_BG4") as IXUISprite;
        if(m_Sprite_Tip_BG4 == null)
        {
            Debug.Log("Sprite_Tip_BG4 is null!");
        }
        
        // The fallback runs only after all nineteen lookups, so it sees the final null state of
        // every field; with protection off, missing widgets stay null.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)        
        {
            HandleNullException();
        }
    }
    
    /// <summary>
    /// Checks each field independently, so one failure does not stop the rest from being filled,
    /// and fields that were found are never replaced.
    /// </summary>
    public void HandleNullException()
    {            
        // Each warning names the dialog and the widget, unlike the shorter Init log, so the
        // mismatch can be traced to this panel's layout.
        if(m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Button_Close------ is null. ");
            // All button fields use the same XUIButton type name, so every missing button is
            // filled from the same UIManager lookup.
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_Shutup == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Button_Shutup------ is null. ");
            m_Button_Shutup = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_Official == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Button_Official------ is null. ");
            m_Button_Official = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_See == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Button_See------ is null. ");
            m_Button_See = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_GuildMaster == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Button_GuildMaster------ is null. ");
            m_Button_GuildMaster = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_Blacklist == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Button_Blacklist------ is null. ");
            m_Button_Blacklist = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_Chat == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Button_Chat------ is null. ");
            m_Button_Chat = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_AddFriend == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Button_AddFriend------ is null. ");
            m_Button_AddFriend = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_GuildInvite == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Button_GuildInvite------ is null. ");
            m_Button_GuildInvite = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_TeamInvite == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Button_TeamInvite------ is null. ");
            m_Button_TeamInvite = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        if(m_Button_SeePet == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Button_SeePet------ is null. ");
            m_Button_SeePet = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;            
        }
        // Label fields use the XUILabel type name, including the three labels that normally live
        // inside buttons.
        if(m_Label_Shutup == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Label_Shutup------ is null. ");
            m_Label_Shutup = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;            
        }
        if(m_Label_Official == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Label_Official------ is null. ");
            m_Label_Official = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;            
        }
        if(m_Label_AddFriend == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Label_AddFriend------ is null. ");
            m_Label_AddFriend = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;            
        }
        if(m_Label_TargetName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Label_TargetName------ is null. ");
            m_Label_TargetName = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;            
        }
        // Sprite fields use the XUISprite type name; the Sprite_Tip parent path plays no part in
        // the fallback.
        if(m_Sprite_Tip_BG == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Sprite_Tip_BG------ is null. ");
            m_Sprite_Tip_BG = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;            
        }
        if(m_Sprite_Tip_BG2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Sprite_Tip_BG2------ is null. ");
            m_Sprite_Tip_BG2 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;            
        }
        if(m_Sprite_Tip_BG3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Sprite_Tip_BG3------ is null. ");
            m_Sprite_Tip_BG3 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;            
        }
        // Last check; after it, each field holds either its own widget or whatever UIManager
        // returned for its type.
        if(m_Sprite_Tip_BG4 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatSelect : Sprite_Tip_BG4------ is null. ");
            m_Sprite_Tip_BG4 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;            
        }
    }
    
}
