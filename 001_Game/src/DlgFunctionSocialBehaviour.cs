/*
 * Binds the social function panel's widgets: a main menu group, four tab checkboxes (ranking list,
 * guild, friend, invitation) and a label under each checkbox. Init looks up each widget by its
 * path in the panel hierarchy and logs any that is missing, then, if the UIFactory service has
 * fallback enabled, calls HandleNullException to put a placeholder into every field still null.
 * The fields are public so that DlgFunctionSocial can read the four checkboxes through its
 * behaviour. With fallback off, missing widgets stay null, so readers must check them.
 */
using Core;
using Platform;
using UnityEngine;

public class DlgFunctionSocialBehaviour : Game.UI.UICommon.XUIPanel
{
    /// <summary>
    /// Filled by Init. Each field is null when its object is missing or is not of the expected
    /// interface, unless HandleNullException has replaced it.
    /// </summary>
    public Game.UI.UICommon.IXUIGroup m_MainMenu;
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_RankingList;
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_Guild;
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_Friend;
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_Invitation;
    /// <summary>
    /// Each label sits under its checkbox, so a label's path also breaks if its checkbox node is
    /// renamed.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_RankingList;
    public Game.UI.UICommon.IXUILabel m_Label_Guild;
    public Game.UI.UICommon.IXUILabel m_Label_Friend;
    public Game.UI.UICommon.IXUILabel m_Label_Invitation;

    public override void Init()
    {
        base.Init();
        // The `as` cast turns both a missing object and an object of another type into null. The
        // log only reports this, and Init carries on with the remaining lookups.
        this.m_MainMenu = (base.FindUIObject("MainMenu") as Game.UI.UICommon.IXUIGroup);
        if (this.m_MainMenu == null)
        {
            Debug.Log("MainMenu is null!");
        }
        this.m_Checkbox_RankingList = (base.FindUIObject("MainMenu/Checkbox_RankingList") as Game.UI.UICommon.IXUICheckBox);
        if (this.m_Checkbox_RankingList == null)
        {
            Debug.Log("Checkbox_RankingList is null!");
        }
        this.m_Checkbox_Guild = (base.FindUIObject("MainMenu/Checkbox_Guild") as Game.UI.UICommon.IXUICheckBox);
        if (this.m_Checkbox_Guild == null)
        {
            Debug.Log("Checkbox_Guild is null!");
        }
        this.m_Checkbox_Friend = (base.FindUIObject("MainMenu/Checkbox_Friend") as Game.UI.UICommon.IXUICheckBox);
        if (this.m_Checkbox_Friend == null)
        {
            Debug.Log("Checkbox_Friend is null!");
        }
        this.m_Checkbox_Invitation = (base.FindUIObject("MainMenu/Checkbox_Invitation") as Game.UI.UICommon.IXUICheckBox);
        if (this.m_Checkbox_Invitation == null)
        {
            Debug.Log("Checkbox_Invitation is null!");
        }
        // The path is the checkbox path plus one more segment, for example
        // "MainMenu/Checkbox_RankingList" + "/Label_RankingList".
        this.m_Label_RankingList = (base.FindUIObject("MainMenu/Checkbox_RankingList/Label_RankingList") as Game.UI.UICommon.IXUILabel);
        if (this.m_Label_RankingList == null)
        {
            Debug.Log("Label_RankingList is null!");
        }
        this.m_Label_Guild = (base.FindUIObject("MainMenu/Checkbox_Guild/Label_Guild") as Game.UI.UICommon.IXUILabel);
        if (this.m_Label_Guild == null)
        {
            Debug.Log("Label_Guild is null!");
        }
        this.m_Label_Friend = (base.FindUIObject("MainMenu/Checkbox_Friend/Label_Friend") as Game.UI.UICommon.IXUILabel);
        if (this.m_Label_Friend == null)
        {
            Debug.Log("Label_Friend is null!");
        }
        this.m_Label_Invitation = (base.FindUIObject("MainMenu/Checkbox_Invitation/Label_Invitation") as Game.UI.UICommon.IXUILabel);
        if (this.m_Label_Invitation == null)
        {
            Debug.Log("Label_Invitation is null!");
        }
        // The fallback step runs only after every lookup, so it sees the final set of nulls. When
        // fallback is disabled, the nulls are left in place.
        if (ServiceLocator<UIFactory>.GetInstance().IsFallbackEnabled())
        {
            this.HandleNullException();
        }
    }

    /// <summary>
    /// Checks each field on its own, so found widgets are kept and only the null ones get a
    /// placeholder. The string passed to CreateFallback matches the field's interface: "XUIGroup"
    /// for the menu, "XUICheckBox" for the checkboxes, "XUILabel" for the labels. Calling this
    /// again only touches fields that are still null.
    /// </summary>
    public void HandleNullException()
    {
        if (this.m_MainMenu == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSocial : MainMenu------ is null. ");
            // The result is cast with `as` again, so if the factory returns an object that is not
            // an IXUIGroup, the field stays null after the warning.
            this.m_MainMenu = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIGroup") as Game.UI.UICommon.IXUIGroup);
        }
        if (this.m_Checkbox_RankingList == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSocial : Checkbox_RankingList------ is null. ");
            this.m_Checkbox_RankingList = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
        }
        if (this.m_Checkbox_Guild == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSocial : Checkbox_Guild------ is null. ");
            this.m_Checkbox_Guild = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
        }
        if (this.m_Checkbox_Friend == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSocial : Checkbox_Friend------ is null. ");
            this.m_Checkbox_Friend = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
        }
        if (this.m_Checkbox_Invitation == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSocial : Checkbox_Invitation------ is null. ");
            this.m_Checkbox_Invitation = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
        }
        if (this.m_Label_RankingList == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSocial : Label_RankingList------ is null. ");
            this.m_Label_RankingList = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel);
        }
        if (this.m_Label_Guild == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSocial : Label_Guild------ is null. ");
            this.m_Label_Guild = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel);
        }
        if (this.m_Label_Friend == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSocial : Label_Friend------ is null. ");
            this.m_Label_Friend = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel);
        }
        if (this.m_Label_Invitation == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSocial : Label_Invitation------ is null. ");
            this.m_Label_Invitation = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel);
        }
    }
}
