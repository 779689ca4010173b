/*
 * Binds the controls of the guild apply-list panel. Init looks each control up by its path in the
 * panel hierarchy and logs the name of any it cannot find. When the UI factory reports run-time
 * checking, HandleNullException then fills every field that is still null with a newly created
 * object of the same control kind. With checking on, no field is null after Init, even if the
 * layout lacks the control. With checking off, a missing control stays null. Paths are relative to
 * this panel, so renaming or moving a node in the layout breaks its lookup, and this shows up only
 * as a log line.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgGuildApplyListBehaviour : XUIPanel
{
    /// <summary>
    /// Public fields that the owning dialog reads directly. Each is assigned in Init and, if still
    /// null there, again in HandleNullException.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_ImageButton_Agree;
    public IXUIButton m_ImageButton_Chat;
    public IXUIButton m_ImageButton_Refuse;
    public IXUIButton m_Button_Left;
    public IXUIButton m_Button_Right;
    public IXUILabel m_Label_Fighting_Title;
    public IXUILabel m_Label_Level_Title;
    public IXUILabel m_Label_Profession_Title;
    public IXUILabel m_Label_Page;
    public IXUIList m_List;
    public IXUIGroup m_Group_Page;

    override public void Init()
    {
        // The base panel set-up runs before any lookup, the same order every panel in this folder
        // uses.
        base.Init();

        /// internal properties Button_Close
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        /// internal properties ImageButton_Agree
        m_ImageButton_Agree = FindUIObject("ImageButton_Agree") as IXUIButton;
        if (m_ImageButton_Agree == null)
        {
            Debug.Log("ImageButton_Agree is null!");
        }
        /// internal properties ImageButton_Chat
        m_ImageButton_Chat = FindUIObject("ImageButton_Chat") as IXUIButton;
        if (m_ImageButton_Chat == null)
        {
            Debug.Log("ImageButton_Chat is null!");
        }
        /// internal properties ImageButton_Refuse
        m_ImageButton_Refuse = FindUIObject("ImageButton_Refuse") as IXUIButton;
        if (m_ImageButton_Refuse == null)
        {
            Debug.Log("ImageButton_Refuse is null!");
        }
        /// internal properties Button_Left
        m_Button_Left = FindUIObject("Group_Page/Button_Left") as IXUIButton;
        if (m_Button_Left == null)
        {
            Debug.Log("Button_Left is null!");
        }
        /// internal properties Button_Right
        m_Button_Right = FindUIObject("Group_Page/Button_Right") as IXUIButton;
        if (m_Button_Right == null)
        {
            Debug.Log("Button_Right is null!");
        }
        /// internal properties Label_Fighting_Title
        m_Label_Fighting_Title = FindUIObject("Label_Fighting_Title") as IXUILabel;
        if (m_Label_Fighting_Title == null)
        {
            Debug.Log("Label_Fighting_Title is null!");
        }
        /// internal properties Label_Level_Title
        m_Label_Level_Title = FindUIObject("Label_Level_Title") as IXUILabel;
        if (m_Label_Level_Title == null)
        {
            Debug.Log("Label_Level_Title is null!");
        }
        /// internal properties Label_Profession_Title
        m_Label_Profession_Title = FindUIObject("Label_Profession_Title") as IXUILabel;
        if (m_Label_Profession_Title == null)
        {
            Debug.Log("Label_Profession_Title is null!");
        }
        /// internal properties Label_Page
        m_Label_Page = FindUIObject("Group_Page/Label_Page") as IXUILabel;
        if (m_Label_Page == null)
        {
            Debug.Log("Label_Page is null!");
        }
        /// internal properties List
        m_List = FindUIObject("Panel/List") as IXUIList;
        if (m_List == null)
        {
            Debug.Log("List is null!");
        }
        /// internal properties Group_Page
        m_Group_Page = FindUIObject("Group_Page") as IXUIGroup;
        if (m_Group_Page == null)
        {
            Debug.Log("Group_Page is null!");
        }

        // Placeholder substitution runs only when the factory's run-time check is on. Otherwise
        // the fields that were not found stay null, and any caller must cope with that.
        if (ServiceLocator<UIFactory>.GetInstance().RunTimeCheckState())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Each branch touches only a field that is still null, so controls found in the layout are
    /// never replaced. A second call creates nothing new, because the first call left no null
    /// fields.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : Button_Close------ is null. ");
            // The string given to CreateUIObject names the control kind and has to match the
            // field's interface. If it does not, the as-cast yields null and the field stays null
            // with only the warning above.
            m_Button_Close  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton")      as IXUIButton;
        }
        if (m_ImageButton_Agree == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : ImageButton_Agree------ is null. ");
            m_ImageButton_Agree  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton")      as IXUIButton;
        }
        if (m_ImageButton_Chat == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : ImageButton_Chat------ is null. ");
            m_ImageButton_Chat  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton")      as IXUIButton;
        }
        if (m_ImageButton_Refuse == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : ImageButton_Refuse------ is null. ");
            m_ImageButton_Refuse  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton")      as IXUIButton;
        }
        if (m_Button_Left == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : Button_Left------ is null. ");
            m_Button_Left  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton")      as IXUIButton;
        }
        if (m_Button_Right == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : Button_Right------ is null. ");
            m_Button_Right  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIButton")      as IXUIButton;
        }
        if (m_Label_Fighting_Title == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : Label_Fighting_Title------ is null. ");
            // Label placeholders use the XUILabel kind. Each field gets its own object, so writing
            // text to one placeholder never changes another.
            m_Label_Fighting_Title  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel")      as IXUILabel;
        }
        if (m_Label_Level_Title == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : Label_Level_Title------ is null. ");
            m_Label_Level_Title  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel")      as IXUILabel;
        }
        if (m_Label_Profession_Title == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : Label_Profession_Title------ is null. ");
            m_Label_Profession_Title  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel")      as IXUILabel;
        }
        if (m_Label_Page == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : Label_Page------ is null. ");
            m_Label_Page  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUILabel")      as IXUILabel;
        }
        if (m_List == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : List------ is null. ");
            // The list placeholder is created with the XUIList kind, so code that adds or reads
            // items finds an IXUIList rather than null.
            m_List  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIList")      as IXUIList;
        }
        if (m_Group_Page == null)
        {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildApplyList : Group_Page------ is null. ");
            // The group placeholder is created separately from the button and label placeholders
            // above. Nothing here links them to it.
            m_Group_Page  = ServiceLocator<UIFactory>.GetInstance().CreateUIObject("XUIGroup")      as IXUIGroup;
        }
    }
}
