/*
 * Binds the team-search dialog's widgets. Init looks up two buttons, two groups, a list and two
 * labels by their paths in the panel hierarchy and stores them in public fields that the dialog
 * logic reads. A failed lookup is only logged, so that field stays null. When the UI factory
 * reports hot loading as enabled, HandleNullException then fills each field that is still null
 * with a control made by the factory, so code using the fields gets an object instead of null.
 * Init must run before the fields are used, and HandleNullException only after the lookups.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgTeamFindCancelBehaviour : XUIPanel
{
    public override void Init()
    {
        base.Init();
        // Paths are relative to this panel. The as cast yields null both when nothing is found and
        // when the object is not a button, and either case lands in the null check.
        this.m_Button_Cancel = (base.FindUIObject("Anchor_TopRight/Button_Cancel") as IXUIButton);
        if (this.m_Button_Cancel == null)
        {
            Debug.Log("Button_Cancel is null!");
        }
        this.m_Button_Close = (base.FindUIObject("Button_Close") as IXUIButton);
        if (this.m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        this.m_Group_Find = (base.FindUIObject("Anchor_TopRight/Group_Find") as IXUIGroup);
        if (this.m_Group_Find == null)
        {
            Debug.Log("Group_Find is null!");
        }
        this.m_Group_Enter = (base.FindUIObject("Anchor_TopRight/Group_Enter") as IXUIGroup);
        if (this.m_Group_Enter == null)
        {
            Debug.Log("Group_Enter is null!");
        }
        this.m_List = (base.FindUIObject("Anchor_TopRight/Group_Find/Panel/List") as IXUIList);
        if (this.m_List == null)
        {
            Debug.Log("List is null!");
        }
        this.m_Label_Time = (base.FindUIObject("Anchor_TopRight/Group_Enter/Label_Time") as IXUILabel);
        if (this.m_Label_Time == null)
        {
            Debug.Log("Label_Time is null!");
        }
        this.m_Label_Finding = (base.FindUIObject("Anchor_TopRight/Label_Finding") as IXUILabel);
        if (this.m_Label_Finding == null)
        {
            Debug.Log("Label_Finding is null!");
        }
        // Fallback controls are created only in hot-load mode. Otherwise a missing widget stays
        // null, and calls made on it later throw NullReferenceException.
        if (ServiceLocator<UIFactory>.Get().IsHotLoadEnabled())
        {
            this.HandleNullException();
        }
    }

    /// <summary>
    /// Checks each widget field on its own and replaces only the null ones, logging a warning that
    /// names the widget, so widgets that were found are kept. The type string passed to
    /// CreateControl matches each field's interface, for example XUIList for m_List.
    /// </summary>
    public void HandleNullException()
    {
        if (this.m_Button_Cancel == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFindCancel : Button_Cancel------ is null. ");
            this.m_Button_Cancel = (ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton);
        }
        if (this.m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFindCancel : Button_Close------ is null. ");
            this.m_Button_Close = (ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton);
        }
        if (this.m_Group_Find == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFindCancel : Group_Find------ is null. ");
            this.m_Group_Find = (ServiceLocator<UIFactory>.Get().CreateControl("XUIGroup") as IXUIGroup);
        }
        if (this.m_Group_Enter == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFindCancel : Group_Enter------ is null. ");
            this.m_Group_Enter = (ServiceLocator<UIFactory>.Get().CreateControl("XUIGroup") as IXUIGroup);
        }
        if (this.m_List == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFindCancel : List------ is null. ");
            this.m_List = (ServiceLocator<UIFactory>.Get().CreateControl("XUIList") as IXUIList);
        }
        if (this.m_Label_Time == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFindCancel : Label_Time------ is null. ");
            this.m_Label_Time = (ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel);
        }
        if (this.m_Label_Finding == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFindCancel : Label_Finding------ is null. ");
            this.m_Label_Finding = (ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel);
        }
    }

    public IXUIButton m_Button_Cancel;

    public IXUIButton m_Button_Close;

    public IXUIGroup m_Group_Find;

    public IXUIGroup m_Group_Enter;

    public IXUIList m_List;

    public IXUILabel m_Label_Time;

    public IXUILabel m_Label_Finding;
}
