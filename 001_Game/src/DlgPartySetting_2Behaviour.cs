/*
 * Binds the party settings panel's named widgets to typed fields during Init, logging each lookup
 * that finds nothing. Only when the UI manager's protection flag is on does HandleNullException
 * then try to fill each still-null field with a component from the UI manager. Init runs base.Init
 * first, then the five lookups, then the fallback pass.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Common;
using Game;

public class DlgPartySetting_2Behaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Left;
    public IXUIButton m_Button_Right;
    public IXUIList m_List_Target;
    public IXUILabel m_Label_Page;

    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
        if (null == m_Button_Left)
        {
            Debug.Log("Button_Left is null!");
        }
        m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
        if (null == m_Button_Right)
        {
            Debug.Log("Button_Right is null!");
        }
        // Unlike the other lookups, the list is found by a two-part path under Group_Clause.
        m_List_Target = FindUIObject("Group_Clause/List_Target") as IXUIList;
        if (null == m_List_Target)
        {
            Debug.Log("List_Target is null!");
        }
        m_Label_Page = FindUIObject("Label_Page") as IXUILabel;
        if (null == m_Label_Page)
        {
            Debug.Log("Label_Page is null!");
        }
        // With protection off, missing widgets stay null, so any code that uses these fields must
        // check them for null.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only null fields are replaced, so calling this again leaves bound widgets as they are. If
    /// the returned component does not implement the interface, the as cast gives null and the
    /// field stays null.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Close)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_2 : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Left)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_2 : Button_Left------ is null. ");
            m_Button_Left = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Right)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_2 : Button_Right------ is null. ");
            m_Button_Right = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_List_Target)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_2 : List_Target------ is null. ");
            m_List_Target = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_Label_Page)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPartySetting_2 : Label_Page------ is null. ");
            m_Label_Page = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
