/*
 * Binds the reconnect notice's return button, message label and countdown label by name under the
 * panel root, logging any that is not found. When the UI factory asks for fallback controls,
 * HandleNullException gives each field that is still null a new control from the factory and
 * leaves found controls untouched.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgReloginBehaviour : XUIPanel
{
    public IXUIButton m_Button_Return;
    public IXUILabel m_Label_Info;
    public IXUILabel m_Label_CountDownTime;
    public override void Init()
    {
        base.Init();
        m_Button_Return = FindUIObject("Button_Return") as IXUIButton;
        if (null == m_Button_Return)
        {
            Debug.Log("Button_Return is null!");
        }

        m_Label_Info = FindUIObject("Label_Info") as IXUILabel;
        if (null == m_Label_Info)
        {
            Debug.Log("Label_Info is null!");
        }

        m_Label_CountDownTime = FindUIObject("Label_CountDownTime") as IXUILabel;
        if (null == m_Label_CountDownTime)
        {
            Debug.Log("Label_CountDownTime is null!");
        }

        // Without fallback, a control that was not found stays null. The dialog sets text on both
        // labels and registers the button without null checks.
        if (ServiceLocator<UIFactory>.Instance().NeedsFallbackControls())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// The type names passed to CreateXUIControl must match each field's interface for the as cast
    /// to succeed.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Return)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRelogin : Button_Return------ is null. ");
            m_Button_Return = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIButton") as IXUIButton;
        }

        if (null == m_Label_Info)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRelogin : Label_Info------ is null. ");
            m_Label_Info = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_CountDownTime)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRelogin : Label_CountDownTime------ is null. ");
            m_Label_CountDownTime = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }
    }
}
