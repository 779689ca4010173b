/*
 * Binds the widgets of the ship exploration attribute dialog to fields so that the dialog logic
 * can drive them. Init looks up each of the nine controls by its path in the loaded panel and logs
 * any that are missing. A path with a slash resolves a child under a parent, so the page arrows
 * and page label are found under Group_Page. When the UI factory reports debug dialog info,
 * HandleNullException then fills each field that is still null with a new widget of the matching
 * type, made by the factory. Init must run before any field is used.
 */
using UnityEngine;
using Core;
using Game.UI.UICommon;
using Platform;

public class DlgShipExplorationRoleAttrBehaviour : XUIPanel {

    public IXUIButton m_Button_Close;

    public IXUIButton m_Button_OK;

    public IXUIButton m_Button_Left;

    public IXUIButton m_Button_Right;

    public IXUILabel m_Label;

    public IXUILabel m_Label_Page;

    public IXUICheckBox m_Checkbox_Detail;

    public IXUIList m_List_Attribute;

    public IXUIGroup m_Group_Page;

    /// <summary>
    /// base.Init runs first so the panel is ready before FindUIObject looks up children. A failed
    /// lookup and a type mismatch in the as cast both leave the field null; either way Init only
    /// logs and carries on.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_OK = FindUIObject("Button_OK") as IXUIButton;
        if (null == m_Button_OK)
        {
            Debug.Log("Button_OK is null!");
        }
        m_Button_Left = FindUIObject("Group_Page/Button_Left") as IXUIButton;
        if (null == m_Button_Left)
        {
            Debug.Log("Button_Left is null!");
        }
        m_Button_Right = FindUIObject("Group_Page/Button_Right") as IXUIButton;
        if (null == m_Button_Right)
        {
            Debug.Log("Button_Right is null!");
        }
        // This label is looked up under Button_OK, so it is that button's own text and not a
        // separate label.
        m_Label = FindUIObject("Button_OK/Label") as IXUILabel;
        if (null == m_Label)
        {
            Debug.Log("Label is null!");
        }
        m_Label_Page = FindUIObject("Group_Page/Label_Page") as IXUILabel;
        if (null == m_Label_Page)
        {
            Debug.Log("Label_Page is null!");
        }
        m_Checkbox_Detail = FindUIObject("Checkbox_Detail") as IXUICheckBox;
        if (null == m_Checkbox_Detail)
        {
            Debug.Log("Checkbox_Detail is null!");
        }
        m_List_Attribute = FindUIObject("List_Attribute") as IXUIList;
        if (null == m_List_Attribute)
        {
            Debug.Log("List_Attribute is null!");
        }
        m_Group_Page = FindUIObject("Group_Page") as IXUIGroup;
        if (null == m_Group_Page)
        {
            Debug.Log("Group_Page is null!");
        }
        // The replacement step runs only in debug-info mode. Otherwise any control that was not
        // found stays null for the dialog code that uses these fields.
        if(ServiceLocator<UIFactory>.Instance().IsDebugDlgInfo())
            HandleNullException();
    }
    
    /// <summary>
    /// Each check is independent, so controls that were found are kept and only fields still null
    /// are replaced. The replacements are created from a type name by the factory and are not taken
    /// from the panel.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Close)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationRoleAttr : Button_Close------ is null. ");
            // The type name passed to CreateUIObject must match the interface the result is cast
            // to; a mismatch makes the as cast return null again.
            m_Button_Close = (ServiceLocator<UIFactory>.Instance().CreateUIObject("XUIButton") as IXUIButton);
        }
        if (null == m_Button_OK)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationRoleAttr : Button_OK------ is null. ");
            m_Button_OK = (ServiceLocator<UIFactory>.Instance().CreateUIObject("XUIButton") as IXUIButton);
        }
        if (null == m_Button_Left)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationRoleAttr : Button_Left------ is null. ");
            m_Button_Left = (ServiceLocator<UIFactory>.Instance().CreateUIObject("XUIButton") as IXUIButton);
        }
        if (null == m_Button_Right)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationRoleAttr : Button_Right------ is null. ");
            m_Button_Right = (ServiceLocator<UIFactory>.Instance().CreateUIObject("XUIButton") as IXUIButton);
        }
        if (null == m_Label)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationRoleAttr : Label------ is null. ");
            m_Label = (ServiceLocator<UIFactory>.Instance().CreateUIObject("XUILabel") as IXUILabel);
        }
        if (null == m_Label_Page)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationRoleAttr : Label_Page------ is null. ");
            m_Label_Page = (ServiceLocator<UIFactory>.Instance().CreateUIObject("XUILabel") as IXUILabel);
        }
        if (null == m_Checkbox_Detail)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationRoleAttr : Checkbox_Detail------ is null. ");
            m_Checkbox_Detail = (ServiceLocator<UIFactory>.Instance().CreateUIObject("XUICheckBox") as IXUICheckBox);
        }
        if (null == m_List_Attribute)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationRoleAttr : List_Attribute------ is null. ");
            m_List_Attribute = (ServiceLocator<UIFactory>.Instance().CreateUIObject("XUIList") as IXUIList);
        }
        if (null == m_Group_Page)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShipExplorationRoleAttr : Group_Page------ is null. ");
            m_Group_Page = (ServiceLocator<UIFactory>.Instance().CreateUIObject("XUIGroup") as IXUIGroup);
        }
        
    }
}
