/*
 * Binds the wedding-entry panel's controls to fields so the dialog logic can drive them. Init
 * looks up each control by its path in the panel hierarchy and casts it with as, so a control that
 * is missing and one of another type both leave the field null and log a message. When the UI
 * factory's CheckUIResourcesAndCode returns true, HandleNullException fills each field that is
 * still null with a factory-created control of the matching type. The lookups have to run before
 * HandleNullException, because it only replaces fields that are null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

/// <summary>
/// Child labels are found through their group's path, as in Group_Have_the_wedding/Label_Man. If a
/// label is moved out of its group in the panel hierarchy, its lookup fails and its field stays
/// null.
/// </summary>
public class DlgMarryEnterBehaviour : XUIPanel
{
    public IXUIGroup m_Group_No_wedding; //!<-无婚宴
    public IXUIGroup m_Group_Have_the_wedding; //!< -有婚宴
    public IXUIGroup m_Group_Time; //!<-time时间
    public IXUILabel m_Label_tip_no; //!<-结婚信息
    public IXUILabel m_Label_Man; //!<-新婚New_Man_name
    public IXUILabel m_Label_tip_close; //!<-Tips结束
    public IXUILabel m_Label_tip_open; //!<-Tips开始
    public IXUILabel m_Label_Woman; //!<-新婚New_Woman_name
    public IXUITimerLabel m_Label_ExpTime; //!<-结束时间
    public IXUIButton m_ImageButton_Enter; //!<-进入婚宴按钮

    public override void Init()
    {
        base.Init();
        // Top-level objects are found by bare name. A failed lookup only logs a message, and Init
        // goes on to bind the remaining controls.
        m_Group_No_wedding = FindUIObject("Group_No_wedding") as IXUIGroup;
        if (null == m_Group_No_wedding)
        {
            Debug.Log("Group_No_wedding is null!");
        }
        m_Group_Have_the_wedding = FindUIObject("Group_Have_the_wedding") as IXUIGroup;
        if (null == m_Group_Have_the_wedding)
        {
            Debug.Log("Group_Have_the_wedding is null!");
        }
        m_Group_Time = FindUIObject("Group_Time") as IXUIGroup;
        if (null == m_Group_Time)
        {
            Debug.Log("Group_Time is null!");
        }
        m_Label_tip_no = FindUIObject("Group_No_wedding/Label_tip_no") as IXUILabel;
        if (null == m_Label_tip_no)
        {
            Debug.Log("Label_tip_no is null!");
        }
        m_Label_Man = FindUIObject("Group_Have_the_wedding/Label_Man") as IXUILabel;
        if (null == m_Label_Man)
        {
            Debug.Log("Label_Man is null!");
        }
        m_Label_tip_close = FindUIObject("Group_Have_the_wedding/Label_tip_close") as IXUILabel;
        if (null == m_Label_tip_close)
        {
            Debug.Log("Label_tip_close is null!");
        }
        m_Label_tip_open = FindUIObject("Group_Have_the_wedding/Label_tip_open") as IXUILabel;
        if (null == m_Label_tip_open)
        {
            Debug.Log("Label_tip_open is null!");
        }
        m_Label_Woman = FindUIObject("Group_Have_the_wedding/Label_Woman") as IXUILabel;
        if (null == m_Label_Woman)
        {
            Debug.Log("Label_Woman is null!");
        }
        // Label_ExpTime is cast to IXUITimerLabel, so a plain label at that path also yields null.
        m_Label_ExpTime = FindUIObject("Group_Time/Label_ExpTime") as IXUITimerLabel;
        if (null == m_Label_ExpTime)
        {
            Debug.Log("Label_ExpTime is null!");
        }
        m_ImageButton_Enter = FindUIObject("ImageButton_Enter") as IXUIButton;
        if (null == m_ImageButton_Enter)
        {
            Debug.Log("ImageButton_Enter is null!");
        }

        // Placeholders are created only when the factory's check is enabled. Otherwise every field
        // whose lookup failed stays null after Init.
        if (ServiceLocator<UIFactory>.GetInstance().CheckUIResourcesAndCode())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Replaces each null field with a control from UIFactory.CreateItem and logs a warning that
    /// names the dialog and the control. The item type string follows the field's interface:
    /// XUIGroup, XUILabel, XUITimerLabel or XUIButton. Fields that are already set are left
    /// untouched.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Group_No_wedding)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryEnter : Group_No_wedding------ is null. ");
            m_Group_No_wedding = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUIGroup") as IXUIGroup);
        }
        if (null == m_Group_Have_the_wedding)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryEnter : Group_Have_the_wedding------ is null. ");
            m_Group_Have_the_wedding = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUIGroup") as IXUIGroup);
        }
        if (null == m_Group_Time)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryEnter : Group_Time------ is null. ");
            m_Group_Time = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUIGroup") as IXUIGroup);
        }
        if (null == m_Label_tip_no)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryEnter : Label_tip_no------ is null. ");
            m_Label_tip_no = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUILabel") as IXUILabel);
        }
        if (null == m_Label_Man)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryEnter : Label_Man------ is null. ");
            m_Label_Man = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUILabel") as IXUILabel);
        }
        if (null == m_Label_tip_close)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryEnter : Label_tip_close------ is null. ");
            m_Label_tip_close = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUILabel") as IXUILabel);
        }
        if (null == m_Label_tip_open)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryEnter : Label_tip_open------ is null. ");
            m_Label_tip_open = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUILabel") as IXUILabel);
        }
        if (null == m_Label_Woman)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryEnter : Label_Woman------ is null. ");
            m_Label_Woman = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUILabel") as IXUILabel);
        }
        if (null == m_Label_ExpTime)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryEnter : Label_ExpTime------ is null. ");
            // The item type string has to match the field's interface, because the as cast returns
            // null for a created item that does not implement it.
            m_Label_ExpTime = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUITimerLabel") as IXUITimerLabel);
        }
        if (null == m_ImageButton_Enter)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryEnter : ImageButton_Enter------ is null. ");
            m_ImageButton_Enter = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUIButton") as IXUIButton);
        }

    }

}
