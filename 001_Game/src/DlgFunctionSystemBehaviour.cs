/*
 * Binds the system function panel's widgets: a main menu group and two tab checkboxes, System and
 * BattleHelper. Init finds each one by path and logs any that is missing. When the UIFactory
 * service has fallback enabled, it then calls HandleNullException to replace each null field with
 * a placeholder of the matching kind. DlgFunctionSystem reads the checkboxes through its
 * behaviour.
 */
using Core;
using Platform;
using UnityEngine;

public class DlgFunctionSystemBehaviour : Game.UI.UICommon.XUIPanel
{
    public Game.UI.UICommon.IXUIGroup m_MainMenu;
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_System;
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_BattleHelper;

    public override void Init()
    {
        base.Init();
        // A missing object and an object of the wrong type both leave the field null because of
        // the `as` cast.
        this.m_MainMenu = (base.FindUIObject("MainMenu") as Game.UI.UICommon.IXUIGroup);
        if (this.m_MainMenu == null)
        {
            Debug.Log("MainMenu is null!");
        }
        this.m_Checkbox_System = (base.FindUIObject("MainMenu/Checkbox_System") as Game.UI.UICommon.IXUICheckBox);
        if (this.m_Checkbox_System == null)
        {
            Debug.Log("Checkbox_System is null!");
        }
        this.m_Checkbox_BattleHelper = (base.FindUIObject("MainMenu/Checkbox_BattleHelper") as Game.UI.UICommon.IXUICheckBox);
        if (this.m_Checkbox_BattleHelper == null)
        {
            Debug.Log("Checkbox_BattleHelper is null!");
        }
        // Runs after all three lookups so the fallback sees every null field. With fallback off,
        // the nulls remain.
        if (ServiceLocator<UIFactory>.GetInstance().IsFallbackEnabled())
        {
            this.HandleNullException();
        }
    }

    /// <summary>
    /// Each null field is handled separately, so widgets already found are never replaced.
    /// </summary>
    public void HandleNullException()
    {
        if (this.m_MainMenu == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSystem : MainMenu------ is null. ");
            this.m_MainMenu = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUIGroup") as Game.UI.UICommon.IXUIGroup);
        }
        if (this.m_Checkbox_System == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSystem : Checkbox_System------ is null. ");
            this.m_Checkbox_System = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
        }
        if (this.m_Checkbox_BattleHelper == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFunctionSystem : Checkbox_BattleHelper------ is null. ");
            this.m_Checkbox_BattleHelper = (ServiceLocator<UIFactory>.GetInstance().CreateFallback("XUICheckBox") as Game.UI.UICommon.IXUICheckBox);
        }
    }
}
