/*
 * Binds the world boss dialog's close button, state button, content list and state label by path
 * during Init, logging each one that is not found. When the UIManager has protection enabled,
 * HandleNullException then fills any still-null control with a component fetched by type name, so
 * later code works on an object instead of null.
 */
using Game.UI;
using Game.UI.UICommon;
using Game;
using Game.Common;
using UnityEngine;

public class DlgWorldBossBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_State;
    public IXUIList m_Group_Content;
    public IXUILabel m_Label_State;
    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_State = FindUIObject("Button_State") as IXUIButton;
        if (m_Button_State == null)
        {
            Debug.Log("Button_State is null!");
        }
        // Paths are relative to the panel; the list sits inside Group_AllClause, and the label
        // below is a child of Button_State.
        m_Group_Content = FindUIObject("Group_AllClause/Group_Content") as IXUIList;
        if (m_Group_Content == null)
        {
            Debug.Log("Group_Content is null!");
        }
        m_Label_State = FindUIObject("Button_State/Label_State") as IXUILabel;
        if (m_Label_State == null)
        {
            Debug.Log("Label_State is null!");
        }
        // Without protection, missing controls stay null after Init.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only fields still null are replaced; because the result is cast with as, a field stays null
    /// if the fetched component does not implement the interface.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBoss : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_State == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBoss : Button_State------ is null. ");
            m_Button_State = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Group_Content == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBoss : Group_Content------ is null. ");
            m_Group_Content = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_Label_State == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBoss : Label_State------ is null. ");
            m_Label_State = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
