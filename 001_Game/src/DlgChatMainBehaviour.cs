/*
 * Binds the main chat panel's controls by hierarchy path when the panel initialises. It finds a
 * minimise button, background sprite and chat text list under Anchor_Bottom/State1, and a send
 * button and text input inside Group_Test. Init runs the base setup, looks each control up with
 * FindUIObject and logs each one it cannot find. When the UI factory reports debug mode open,
 * HandleNullException then fills every still-null field with a default control from the factory.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgChatMainBehaviour : XUIPanel
{
    public IXUIButton m_Button_Min;
    public IXUIButton m_Send;
    public IXUISprite m_Sprite_BG;
    public IXUITextList m_TextList_Chat;
    public IXUIGroup m_Group_Test;
    public IXUIInput m_Input;
    
    public override void Init()
    {
        base.Init();
        
        // A null result covers both a missing path and an object of another type, because of the
        // `as` cast.
        m_Button_Min = (FindUIObject("Anchor_Bottom/State1/Button_Min") as IXUIButton);
        if (m_Button_Min == null)
        {
            Debug.Log("Button_Min is null!");            
        }
            
        // Send and Input are children of Group_Test, so both lookups also depend on that group's
        // path.
        m_Send = (FindUIObject("Group_Test/Send") as IXUIButton);
        if (m_Send == null)
        {
            Debug.Log("Send is null!");            
        }
            
        m_Sprite_BG = (FindUIObject("Anchor_Bottom/State1/Group_Scale/Sprite_BG") as IXUISprite);
        if (m_Sprite_BG == null)
        {
            Debug.Log("Sprite_BG is null!");            
        }
            
        m_TextList_Chat = (FindUIObject("Anchor_Bottom/State1/TextList_Chat") as IXUITextList);
        if (m_TextList_Chat == null)
        {
            Debug.Log("TextList_Chat is null!");            
        }
            
        m_Group_Test = (FindUIObject("Group_Test") as IXUIGroup);
        if (m_Group_Test == null)
        {
            Debug.Log("Group_Test is null!");            
        }
            
        m_Input = (FindUIObject("Group_Test/Input") as IXUIInput);
        if (m_Input == null)
        {
            Debug.Log("Input is null!");            
        }
            
        
        // Without debug mode, missing controls stay null after Init.
        if (ServiceLocator<UIFactory>.Get().IsOpenDebug())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only null fields are replaced, each with a default whose type name suits the field. Fields
    /// that were found are kept.
    /// </summary>
    public void HandleNullException()
    {    	
        if (m_Button_Min == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatMain : Button_Min------ is null. ");
            m_Button_Min = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Send == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatMain : Send------ is null. ");
            m_Send = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIButton") as IXUIButton;
        }
        
    	if (m_Sprite_BG == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatMain : Sprite_BG------ is null. ");
            m_Sprite_BG = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUISprite") as IXUISprite;
        }
        
    	if (m_TextList_Chat == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatMain : TextList_Chat------ is null. ");
            // The chat list falls back to an XUIRichTextList, a type not named after its
            // IXUITextList interface. The created control must implement that interface, or the
            // cast leaves the field null.
            m_TextList_Chat = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIRichTextList") as IXUITextList;
        }
        
    	if (m_Group_Test == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatMain : Group_Test------ is null. ");
            m_Group_Test = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIGroup") as IXUIGroup;
        }
        
    	if (m_Input == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgChatMain : Input------ is null. ");
            m_Input = ServiceLocator<UIFactory>.Get().CreateDefaultControl("XUIInput") as IXUIInput;
        }
        
    }
}
