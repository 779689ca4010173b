/*
 * Binds the widgets of the equipment-strengthening tip panel. Init finds a close button, three
 * lists and three labels, either at the panel root or under the Group_Request, Group_Next and
 * Group_Active subtrees, and keeps them in public fields for the dialog code. A missing widget is
 * logged with Debug.Log and left null. If the UI factory has hot loading enabled,
 * HandleNullException follows and swaps each still-null field for a control the factory builds
 * from a type name, so callers do not receive null for those fields. The fields are filled only by
 * Init, so it has to run before any reader.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgTipEquipStrBehaviour : XUIPanel
{
    public override void Init()
    {
        base.Init();
        this.m_Button_Close = (base.FindUIObject("Button_Close") as IXUIButton);
        if (this.m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        // Each list sits under its own group path. A wrong path and an object that is not a list
        // both give null here.
        this.m_List_Label_Request = (base.FindUIObject("Group_Request/List_Label_Request") as IXUIList);
        if (this.m_List_Label_Request == null)
        {
            Debug.Log("List_Label_Request is null!");
        }
        this.m_List_Label_Attribute_Next = (base.FindUIObject("Group_Next/List_Label_Attribute_Next") as IXUIList);
        if (this.m_List_Label_Attribute_Next == null)
        {
            Debug.Log("List_Label_Attribute_Next is null!");
        }
        this.m_List_Label_Attribute_Now = (base.FindUIObject("Group_Active/List_Label_Attribute_Now") as IXUIList);
        if (this.m_List_Label_Attribute_Now == null)
        {
            Debug.Log("List_Label_Attribute_Now is null!");
        }
        this.m_Label_Name_Next = (base.FindUIObject("Group_Next/Label_Name_Next") as IXUILabel);
        if (this.m_Label_Name_Next == null)
        {
            Debug.Log("Label_Name_Next is null!");
        }
        this.m_Label_Name_Active = (base.FindUIObject("Group_Active/Label_Name_Active") as IXUILabel);
        if (this.m_Label_Name_Active == null)
        {
            Debug.Log("Label_Name_Active is null!");
        }
        this.m_Label_Tip = (base.FindUIObject("Label_Tip") as IXUILabel);
        if (this.m_Label_Tip == null)
        {
            Debug.Log("Label_Tip is null!");
        }
        // Runs after every lookup, so it sees the final null state of all seven fields. Outside
        // hot-load mode, nulls are left as they are.
        if (ServiceLocator<UIFactory>.Get().IsHotLoadEnabled())
        {
            this.HandleNullException();
        }
    }

    /// <summary>
    /// Each of the seven checks stands alone. It logs a warning with the dialog and widget name and
    /// asks the factory for a control of the matching kind: XUIButton, XUIList or XUILabel. A
    /// second call changes nothing for fields that are already set.
    /// </summary>
    public void HandleNullException()
    {
        if (this.m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTipEquipStr : Button_Close------ is null. ");
            this.m_Button_Close = (ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton);
        }
        if (this.m_List_Label_Request == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTipEquipStr : List_Label_Request------ is null. ");
            this.m_List_Label_Request = (ServiceLocator<UIFactory>.Get().CreateControl("XUIList") as IXUIList);
        }
        if (this.m_List_Label_Attribute_Next == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTipEquipStr : List_Label_Attribute_Next------ is null. ");
            this.m_List_Label_Attribute_Next = (ServiceLocator<UIFactory>.Get().CreateControl("XUIList") as IXUIList);
        }
        if (this.m_List_Label_Attribute_Now == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTipEquipStr : List_Label_Attribute_Now------ is null. ");
            this.m_List_Label_Attribute_Now = (ServiceLocator<UIFactory>.Get().CreateControl("XUIList") as IXUIList);
        }
        if (this.m_Label_Name_Next == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTipEquipStr : Label_Name_Next------ is null. ");
            this.m_Label_Name_Next = (ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel);
        }
        if (this.m_Label_Name_Active == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTipEquipStr : Label_Name_Active------ is null. ");
            this.m_Label_Name_Active = (ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel);
        }
        if (this.m_Label_Tip == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTipEquipStr : Label_Tip------ is null. ");
            this.m_Label_Tip = (ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel);
        }
    }

    public IXUIButton m_Button_Close;

    public IXUIList m_List_Label_Request;

    public IXUIList m_List_Label_Attribute_Next;

    public IXUIList m_List_Label_Attribute_Now;

    public IXUILabel m_Label_Name_Next;

    public IXUILabel m_Label_Name_Active;

    public IXUILabel m_Label_Tip;
}
