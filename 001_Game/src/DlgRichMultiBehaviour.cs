/*
 * Finds three child elements under a fixed path beneath this panel and caches them as two labels
 * and a button, logging each one that is not found. When the UI factory reports exception-debug
 * mode, Init then calls HandleNullException. That method fills each field that is still null with
 * a default component, so every field holds a component afterwards.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgRichMultiBehaviour : XUIPanel
{
    public IXUILabel m_Label_Tip = null;

    public IXUILabel m_Label_Tip1 = null;

    public IXUIButton m_Button_Ok = null;

    public override void Init()
    {
        base.Init();

        var obj_Label_Tip = transform.FindChild("Animation/Group_OK/Label_Tip");
        if (null != obj_Label_Tip)
        {
            // The component is fetched by name and cast with as, so the field stays null if the
            // component is absent or does not implement IXUILabel.
            m_Label_Tip = obj_Label_Tip.GetComponent("XUILabel") as IXUILabel;
        }

        // This check sits outside the if, so a missing child and a missing component are logged
        // alike.
        if (m_Label_Tip == null)
        {
            Debug.Log("Label_Tip is null!");
        }

        var obj_Label_Tip1 = transform.FindChild("Animation/Group_OK/Label_Tip1");
        if (null != obj_Label_Tip1)
        {
            m_Label_Tip1 = obj_Label_Tip1.GetComponent("XUILabel") as IXUILabel;
        }

        if (m_Label_Tip1 == null)
        {
            Debug.Log("Label_Tip1 is null!");
        }

        var obj_Button_Ok = transform.FindChild("Animation/Group_OK/Button_Ok");
        if (null != obj_Button_Ok)
        {
            m_Button_Ok = obj_Button_Ok.GetComponent("XUIButton") as IXUIButton;
        }

        if (m_Button_Ok == null)
        {
            Debug.Log("Button_Ok is null!");
        }

        // Outside this mode, unbound fields stay null.
        if (ServiceLocator<UIFactory>.GetInstance().IsUICodeExceptionDebug())
            HandleNullException();
    }

    public void HandleNullException()
    {
        // Fields that are already bound are left untouched, so calling this again changes nothing.
        if (m_Label_Tip == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRichMulti : Label_Tip------ is null. ");
            m_Label_Tip = ServiceLocator<UIFactory>.GetInstance().CreateDefaultUIComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Tip1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRichMulti : Label_Tip1------ is null. ");
            m_Label_Tip1 = ServiceLocator<UIFactory>.GetInstance().CreateDefaultUIComponent("XUILabel") as IXUILabel;
        }
        if (m_Button_Ok == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRichMulti : Button_Ok------ is null. ");
            m_Button_Ok = ServiceLocator<UIFactory>.GetInstance().CreateDefaultUIComponent("XUIButton") as IXUIButton;
        }
    }
}
