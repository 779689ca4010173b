/*
 * Binds the update dialog's two widgets, the continue button and the tip label, by name in Init,
 * and logs each one that is missing. When the UIFactory null-check switch is on,
 * HandleNullException then replaces any still-null field with a factory placeholder. DlgUpdate
 * calls both fields, so Init must run before it registers the click or sets the tip.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;
public class DlgUpdateBehaviour : XUIPanel
{
    public IXUIButton m_Button_Continue;
    public IXUILabel m_Label_Tip;
    public override void Init()
    {
        base.Init();
        this.m_Button_Continue = (FindUIObject("Button_Continue") as IXUIButton);
        if (this.m_Button_Continue == null)
        {
            Debug.Log("Button_Continue is null!");
        }
        this.m_Label_Tip = (FindUIObject("Label_Tip") as IXUILabel);
        if (this.m_Label_Tip == null)
        {
            Debug.Log("Label_Tip is null!");
        }
        if (ServiceLocator<UIFactory>.GetInstance().IsNullCheckEnabled())
        {
            this.HandleNullException();
        }
    }
    public void HandleNullException()
    {
        if (this.m_Button_Continue == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgUpdate : Button_Continue------ is null. ");
            this.m_Button_Continue = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUIButton") as IXUIButton);
        }
        if (this.m_Label_Tip == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgUpdate : Label_Tip------ is null. ");
            this.m_Label_Tip = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUILabel") as IXUILabel);
        }
    }
}
