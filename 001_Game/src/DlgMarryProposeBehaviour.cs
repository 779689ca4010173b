/*
 * Binds the propose panel's button and title label, which DlgMarryPropose enables or disables and
 * fills with localized text. Init finds both controls by name and logs any that is missing. When
 * the UI factory's CheckUIResourcesAndCode returns true, HandleNullException replaces a null one
 * with a factory-created XUIButton or XUILabel.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgMarryProposeBehaviour : XUIPanel
{
    public IXUIButton m_ImageButton_Propose; //!<-求婚按钮
    public IXUILabel m_Label_Title; //!<-求婚文字提示

    public override void Init()
    {
        base.Init();
        m_ImageButton_Propose = FindUIObject("ImageButton_Propose") as IXUIButton;
        if (null == m_ImageButton_Propose)
        {
            Debug.Log("ImageButton_Propose is null!");
        }
        m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
        if (null == m_Label_Title)
        {
            Debug.Log("Label_Title is null!");
        }

        // Without the check, a control that was not found keeps a null field.
        if (ServiceLocator<UIFactory>.GetInstance().CheckUIResourcesAndCode())
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (null == m_ImageButton_Propose)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryPropose : ImageButton_Propose------ is null. ");
            m_ImageButton_Propose = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUIButton") as IXUIButton);
        }
        if (null == m_Label_Title)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMarryPropose : Label_Title------ is null. ");
            m_Label_Title = (ServiceLocator<UIFactory>.GetInstance().CreateItem("XUILabel") as IXUILabel);
        }

    }

}
