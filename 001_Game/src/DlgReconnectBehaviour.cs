/*
 * Binds the reconnect prompt's button group, retry and login buttons, and title label to objects
 * in the loaded UI. Init runs base.Init, then the four path lookups, then the optional protection
 * pass, in that order. HandleNullException only replaces fields that are still null after the
 * lookups, taking components by type name from the UI manager. It logs a warning naming each
 * mismatch, so a renamed object in the UI asset shows up in the log.
 */
using UnityEngine;

using Game.UI.UICommon;


public class DlgReconnectBehaviour : Game.UI.UICommon.XUIPanel
{

    public IXUIGroup m_Group_Button;
    public IXUIButton m_Button_Retry;
    public IXUIButton m_Button_Login;
    public IXUILabel m_Label_Title;


    public override void Init()
    {
        base.Init();
            
        // Group_Button is looked up on its own and is also the prefix of both button paths.
        // Renaming it in the UI asset nulls three fields at once.
        m_Group_Button = FindUIObject("Group_Button") as IXUIGroup;
        if(m_Group_Button == null){ Debug.Log("Group_Button is null!");}
        
        m_Button_Retry = FindUIObject("Group_Button/Button_Retry") as IXUIButton;
        if(m_Button_Retry == null){ Debug.Log("Button_Retry is null!");}
        
        m_Button_Login = FindUIObject("Group_Button/Button_Login") as IXUIButton;
        if(m_Button_Login == null){ Debug.Log("Button_Login is null!");}
        
        m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
        if(m_Label_Title == null){ Debug.Log("Label_Title is null!");}

        // This runs after all four lookups, so the protection pass sees every field that failed.
        if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }


    }

    public void HandleNullException()
    {
        if(m_Group_Button == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgReconnect : Group_Button------ is null. ");
            // The group comes from the XUIGroup lookup while the buttons use XUIButton, so each
            // field gets a component of its own interface type.
            m_Group_Button = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if(m_Button_Retry == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgReconnect : Button_Retry------ is null. ");
            m_Button_Retry = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if(m_Button_Login == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgReconnect : Button_Login------ is null. ");
            m_Button_Login = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if(m_Label_Title == null)
        {
            Debug.LogWarning ("UI Resources and Code don't match! ------DlgReconnect : Label_Title------ is null. ");
            m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

    }
}
