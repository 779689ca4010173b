/*
 * Binds the battle log panel's page buttons, return button, log list and page label by path on
 * Init, logging each one it cannot find. When the UI manager's protection flag is set,
 * HandleNullException gives every missing control a fallback component from the UI manager.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Common;

public class DlgArenaLogBehaviour : XUIPanel
{
    public IXUIButton m_Button_Left;
    public IXUIButton m_Button_Return;
    public IXUIButton m_Button_Right;
    public IXUIList m_List_GuildLog;
    public IXUILabel m_Label_Page;

    public override void Init()
    {
        base.Init();

        m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
        if (m_Button_Left == null)
        {
            Debug.Log("Button_Left is null!");
        }

        m_Button_Return = FindUIObject("Button_Return") as IXUIButton;
        if (m_Button_Return == null)
        {
            Debug.Log("Button_Return is null!");
        }

        m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
        if (m_Button_Right == null)
        {
            Debug.Log("Button_Right is null!");
        }

        // The log list is nested under Group_Clause, so the lookup uses the full relative path.
        m_List_GuildLog = FindUIObject("Group_Clause/List_GuildLog") as IXUIList;
        if (m_List_GuildLog == null)
        {
            Debug.Log("List_GuildLog is null!");
        }

        m_Label_Page = FindUIObject("Label_Page") as IXUILabel;
        if (m_Label_Page == null)
        {
            Debug.Log("Label_Page is null!");
        }

        // Runs after every lookup, so all missing controls are replaced in one pass.
        if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only null fields are replaced, each with a fallback of the matching component type; found
    /// controls are kept.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Left == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaLog : Button_Left------ is null. ");
            m_Button_Left = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Return == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaLog : Button_Return------ is null. ");
            m_Button_Return = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Right == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaLog : Button_Right------ is null. ");
            m_Button_Right = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_List_GuildLog == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaLog : List_GuildLog------ is null. ");
            m_List_GuildLog = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_Label_Page == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaLog : Label_Page------ is null. ");
            m_Label_Page = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
