/*
 * Binds the controls of the first top-up reward popup to public fields by path, logging each one
 * that is not found. When the UI factory asks for fallback controls, HandleNullException gives
 * every field that is still null a new control of the matching type from the factory. The dialog
 * class reads these fields through its behaviour to register clicks, set the button caption and
 * fill the award list.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgRechargeFirstBloodBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Recharge;
    public IXUIList m_List_Award;
    public IXUILabel m_Label;
    public IXUILabel m_Label_Award1;
    public IXUILabel m_Label_Award2;

    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close)
        {
            Debug.Log("Button_Close is null!");
        }

        m_Button_Recharge = FindUIObject("Button_Recharge") as IXUIButton;
        if (null == m_Button_Recharge)
        {
            Debug.Log("Button_Recharge is null!");
        }

        // The award list sits under Panel_AwardList, so its path must include that parent.
        m_List_Award = FindUIObject("Panel_AwardList/List_Award") as IXUIList;
        if (null == m_List_Award)
        {
            Debug.Log("List_Award is null!");
        }

        // m_Label is the label inside Button_Recharge and is looked up through the button's path.
        m_Label = FindUIObject("Button_Recharge/Label") as IXUILabel;
        if (null == m_Label)
        {
            Debug.Log("Label is null!");
        }

        // Both award labels live under Group_FBInfo.
        m_Label_Award1 = FindUIObject("Group_FBInfo/Label_Award1") as IXUILabel;
        if (null == m_Label_Award1)
        {
            Debug.Log("Label_Award1 is null!");
        }

        m_Label_Award2 = FindUIObject("Group_FBInfo/Label_Award2") as IXUILabel;
        if (null == m_Label_Award2)
        {
            Debug.Log("Label_Award2 is null!");
        }

        // Without fallback, any control that was not found stays null. The dialog uses
        // m_Button_Recharge, m_List_Award and m_Button_Close in RegisterEvent without checking
        // them for null.
        if (ServiceLocator<UIFactory>.Instance().NeedsFallbackControls())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Fills only null fields, so a control found in Init is never replaced. The type string given
    /// to CreateXUIControl must match each field's interface, or the as cast leaves the field null.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Close)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRechargeFirstBlood : Button_Close------ is null. ");
            m_Button_Close = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIButton") as IXUIButton;
        }

        if (null == m_Button_Recharge)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRechargeFirstBlood : Button_Recharge------ is null. ");
            m_Button_Recharge = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIButton") as IXUIButton;
        }

        if (null == m_List_Award)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRechargeFirstBlood : List_Award------ is null. ");
            m_List_Award = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUIList") as IXUIList;
        }

        if (null == m_Label)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRechargeFirstBlood : Label------ is null. ");
            m_Label = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Award1)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRechargeFirstBlood : Label_Award1------ is null. ");
            m_Label_Award1 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }

        if (null == m_Label_Award2)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRechargeFirstBlood : Label_Award2------ is null. ");
            m_Label_Award2 = ServiceLocator<UIFactory>.Instance().CreateXUIControl("XUILabel") as IXUILabel;
        }
    }
}
